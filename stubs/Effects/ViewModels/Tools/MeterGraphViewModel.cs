// Stand-in for the maker's Effects library: a graph control fed by runs of consecutive meter slots, as its console function prepares it.
using System.Collections.Generic;
using PRIRORA.MeterSlotsLib;
using PRIRORA.NetworkTypes;
using PRIRORA.UIFramework.Assigner;

namespace PRIRORA.Effects.ViewModels.Tools
{
    public partial class MeterGraphViewModel : AssignerControlViewModel
    {
        public List<MeterGraphPrepareEventArgs.SourceInfo> SourceInfoList { get; private set; }

        protected override void HandlePrepare(PrepareEventArgs e)
        {
            if (e is MeterGraphPrepareEventArgs graph)
                SourceInfoList = graph.SourceInfoList;
        }
    }
}
