// Stand-in for the maker's MeterSlotsLib library: what a meter or meter graph control is told
// about the meter slots it shows.
using System.Collections.Generic;

namespace PRIRORA.MeterSlotsLib
{
    public partial class MeterPrepareEventArgs : PRIRORA.NetworkTypes.PrepareEventArgs
    {
        public partial class SourceInfo
        {
            public MeterEntry MeterEntry { get; set; }
        }

        public List<SourceInfo> SourceInfoList { get; set; } = new List<SourceInfo>();
    }

    public partial class MeterGraphPrepareEventArgs : PRIRORA.NetworkTypes.PrepareEventArgs
    {
        public partial class SourceInfo
        {
            public MeterEntry FirstMeter { get; set; }

            public int NumMeters { get; set; }
        }

        public List<SourceInfo> SourceInfoList { get; set; } = new List<SourceInfo>();
    }
}
