// Stand-in for the maker's Effects library: a graph fed by runs of consecutive meter slots (set when its meters are prepared).
using System.Collections.Generic;
using PRIRORA.MeterSlotsLib;
using PRIRORA.UIFramework;

namespace PRIRORA.Effects.ViewModels.Tools
{
    public partial class MeterGraphViewModel : ViewModel
    {
        public List<MeterGraphPrepareEventArgs.SourceInfo> SourceInfoList { get; set; }
    }
}
