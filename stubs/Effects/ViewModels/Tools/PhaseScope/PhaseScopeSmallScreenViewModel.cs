// Stand-in for the maker's Effects library: the phase scope page (Lissajous or Jellyfish) with its graphs, signal meter and zoom controls.
using System.Collections.Generic;
using PRIRORA.NetworkTypes;
using PRIRORA.UIFramework.Assigner;

namespace PRIRORA.Effects.ViewModels.Tools.PhaseScope
{
    public partial class PhaseScopeSmallScreenViewModel : ContainerViewModel, ILoadsInAssignerScope
    {
        public PhaseScopeSmallScreenViewModel(EffectsRackType type)
        {
            AddChildren(ZoomBar = new RealAssignerControlViewModel(), LissajousGraph, JellyfishGraph, JellyfishGraph.ZoomVm, PhaseScopeBasic.PhaseScopeMeter);
        }

        public PhaseScopeBasicViewModel PhaseScopeBasic { get; } = new PhaseScopeBasicViewModel();
        public LissajousGraphViewModel LissajousGraph { get; } = new LissajousGraphViewModel();
        public JellyfishGraphViewModel JellyfishGraph { get; } = new JellyfishGraphViewModel();
        public RealAssignerControlViewModel ZoomBar { get; }

        public virtual void LoadInScope(AssignerScope assignerScope)
        {
            assignerScope.BuildAssignerControls(new Dictionary<IBuildsAssignerControl, string>
            {
                { PhaseScopeBasic.PhaseScopeMeter, "BasicPanel.SignalMeter" },
                { LissajousGraph, "LissajousGraph.Graph" },
                { JellyfishGraph, "JellyfishGraph.Graph" },
                { JellyfishGraph.ZoomVm, "JellyfishGraph.Zoom" },
                { ZoomBar, "ZoomBar" }
            });
        }
    }
}
