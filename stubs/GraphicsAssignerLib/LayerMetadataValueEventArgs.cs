// Stand-in for the maker's GraphicsAssignerLib library: the layer names the console sends.
using System.Collections.Generic;
using PRIRORA.NetworkTypes;

namespace PRIRORA.GraphicsAssignerLib
{
    public partial class LayerMetadataValueEventArgs : ValueEventArgs
    {
        public LayerMetadataValueEventArgs(IEnumerable<LayerMetadata> metadata) { Metdata = metadata; }
        public IEnumerable<LayerMetadata> Metdata { get; }
    }
}
