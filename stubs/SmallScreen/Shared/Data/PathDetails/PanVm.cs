// Stand-in for the maker's SmallScreen library: a path's pan page (reset, the six pan parameters and their labels).
using System.Collections.Generic;
using PRIRORA.NetworkTypes;
using PRIRORA.UIFramework.Assigner;

namespace PRIRORA.SmallScreen.Shared.Data.PathDetails
{
    public partial class PanVm : ContainerViewModel
    {
        readonly string m_namePrefix;

        public PanVm(string namePrefix)
        {
            m_namePrefix = namePrefix;
        }

        public string OptionalInstancePrefix { get; set; }
        public LedSwitchAssignerControlViewModel ResetPan { get; } = new LedSwitchAssignerControlViewModel();
        public RealAssignerControlViewModel LeftRight { get; } = new RealAssignerControlViewModel();
        public RealAssignerControlViewModel Width { get; } = new RealAssignerControlViewModel();
        public RealAssignerControlViewModel Divergence { get; } = new RealAssignerControlViewModel();
        public RealAssignerControlViewModel FrontRear { get; } = new RealAssignerControlViewModel();
        public RealAssignerControlViewModel Depth { get; } = new RealAssignerControlViewModel();
        public RealAssignerControlViewModel LfeGain { get; } = new RealAssignerControlViewModel();
        public LabelDisplayViewModel LeftRightLabel { get; } = new LabelDisplayViewModel();
        public LabelDisplayViewModel WidthLabel { get; } = new LabelDisplayViewModel();
        public LabelDisplayViewModel DivergenceLabel { get; } = new LabelDisplayViewModel();
        public LabelDisplayViewModel FrontRearLabel { get; } = new LabelDisplayViewModel();
        public LabelDisplayViewModel DepthLabel { get; } = new LabelDisplayViewModel();
        public LabelDisplayViewModel LfeGainLabel { get; } = new LabelDisplayViewModel();

        public override void Load()
        {
            base.Load();
            var scope = new AssignerScope { Regularity = AssignerRegularity.Path, Regular = AssignerRegularity.Path.Min(), NamePrefix = OptionalInstancePrefix + m_namePrefix };
            scope.BuildAssignerControls(new Dictionary<IBuildsAssignerControl, string>
            {
                { ResetPan, "ResetPan" }, { LeftRight, "LeftRight" }, { Width, "Width" }, { Divergence, "Divergence" },
                { FrontRear, "FrontRear" }, { Depth, "Depth" }, { LfeGain, "LfeGain" },
                { LeftRightLabel, "LeftRightLabel" }, { WidthLabel, "WidthLabel" }, { DivergenceLabel, "DivergenceLabel" },
                { FrontRearLabel, "FrontRearLabel" }, { DepthLabel, "DepthLabel" }, { LfeGainLabel, "LfeGainLabel" },
            });
        }
    }
}
