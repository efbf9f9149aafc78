// Stand-in for the maker's Effects library: the Jellyfish graph, one node per speaker leg (set when its meters are prepared), and its zoom.
using System;
using System.Collections.Generic;
using PRIRORA.DisplayUtils;
using PRIRORA.UIFramework.Assigner;

namespace PRIRORA.Effects.ViewModels.Tools.PhaseScope
{
    public partial class JellyfishGraphViewModel
    {
        IEnumerable<JellyfishGraphPrepareEventArgs.NodeInfo> m_nodeInfoList;

        public event EventHandler NodeInfoListChanged;

        public RealAssignerControlViewModel ZoomVm { get; } = new RealAssignerControlViewModel();

        public IEnumerable<JellyfishGraphPrepareEventArgs.NodeInfo> NodeInfoList
        {
            get { return m_nodeInfoList; }
            set
            {
                m_nodeInfoList = value;
                NodeInfoListChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
