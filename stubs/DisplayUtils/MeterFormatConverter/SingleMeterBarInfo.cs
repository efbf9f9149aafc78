// Stand-in for the maker's DisplayUtils library: one meter bar and the meter slots it shows.
using System.Collections.Generic;
using PRIRORA.MeterSlotsLib;

namespace PRIRORA.DisplayUtils.MeterFormatConverter
{
    public partial class SingleMeterBarInfo
    {
        public SingleMeterBarInfo(params MeterEntry[] entries)
        {
            MeterEntries = new List<MeterEntry>(entries);
        }

        public IList<MeterEntry> MeterEntries { get; set; }
    }
}
