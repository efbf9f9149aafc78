// Stand-in for the maker's Effects library: the Jellyfish graph; its console function prepares it with one node per
// speaker leg. It has its own zoom control.
using System;
using System.Collections.Generic;
using PRIRORA.DisplayUtils;
using PRIRORA.NetworkTypes;
using PRIRORA.UIFramework.Assigner;

namespace PRIRORA.Effects.ViewModels.Tools.PhaseScope
{
    public partial class JellyfishGraphViewModel : AssignerControlViewModel
    {
        public event EventHandler NodeInfoListChanged;

        public RealAssignerControlViewModel ZoomVm { get; } = new RealAssignerControlViewModel();

        public IEnumerable<JellyfishGraphPrepareEventArgs.NodeInfo> NodeInfoList { get; private set; }

        protected override void HandlePrepare(PrepareEventArgs e)
        {
            if (!(e is JellyfishGraphPrepareEventArgs graph))
                return;
            NodeInfoList = graph.NodeInfoList;
            NodeInfoListChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
