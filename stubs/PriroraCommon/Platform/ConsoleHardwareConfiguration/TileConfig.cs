// Stand-in for the maker's PriroraCommon platform library: one hardware tile of the console.
namespace PRIRORA.PriroraCommon.Platform.ConsoleHardwareConfiguration
{
    public partial class TileConfig
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public TileType TileType { get; set; }
    }
}
