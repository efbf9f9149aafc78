// Stand-in for the maker's GraphicsAssignerLib library: the name of a tile's layer and of its banks.
using System.Collections.Generic;

namespace PRIRORA.GraphicsAssignerLib
{
    public partial class LayerMetadata
    {
        public int TileId { get; set; }
        public int LayerRegular { get; set; }
        public string LayerName { get; set; }
        public IList<BankMetadata> Banks { get; set; } = new List<BankMetadata>();
    }

    public partial class BankMetadata
    {
        public string BankName { get; set; }
    }
}
