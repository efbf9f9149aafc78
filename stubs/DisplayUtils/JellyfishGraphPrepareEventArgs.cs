// Stand-in for the maker's DisplayUtils library: what a Jellyfish phase-scope graph is told about its nodes (one per speaker leg).
using System.Collections.Generic;
using PRIRORA.MeterSlotsLib;
using PRIRORA.NetworkTypes;

namespace PRIRORA.DisplayUtils
{
    public partial class JellyfishGraphPrepareEventArgs : PrepareEventArgs
    {
        public partial class NodeInfo
        {
            public FormatComponentType ComponentType { get; set; }
            public double DisplayAngle { get; set; }
            public MeterEntry MeterEntry { get; set; }
        }

        public List<NodeInfo> NodeInfoList { get; set; } = new List<NodeInfo>();
    }
}
