// Stand-in for the maker's PriroraCommon platform library: kinds of hardware tile.
namespace PRIRORA.PriroraCommon.Platform.ConsoleHardwareConfiguration
{
    public enum TileType
    {
        Channel
    }
}
