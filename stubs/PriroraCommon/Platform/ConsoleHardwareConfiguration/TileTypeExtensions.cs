// Stand-in for the maker's PriroraCommon platform library: tile kind queries.
namespace PRIRORA.PriroraCommon.Platform.ConsoleHardwareConfiguration
{
    public static partial class TileTypeExtensions
    {
        public static bool IsChannelTileType(this TileType tileType)
        {
            return tileType == TileType.Channel;
        }
    }
}
