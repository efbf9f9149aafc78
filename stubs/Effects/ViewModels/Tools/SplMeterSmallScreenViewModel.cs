// Stand-in for the maker's Effects library: the SPL meter page with its calibration and weighting switches.
using System.Collections.Generic;
using PRIRORA.UIFramework.Assigner;

namespace PRIRORA.Effects.ViewModels.Tools
{
    public partial class SplMeterSmallScreenViewModel : ContainerViewModel, ILoadsInAssignerScope
    {
        public SplMeterSmallScreenViewModel()
        {
            AddChildren(Uncalibrated, ZWeighting, AWeighting, CWeighting);
        }

        public LedSwitchAssignerControlViewModel Uncalibrated { get; } = new LedSwitchAssignerControlViewModel();
        public LedSwitchAssignerControlViewModel ZWeighting { get; } = new LedSwitchAssignerControlViewModel();
        public LedSwitchAssignerControlViewModel AWeighting { get; } = new LedSwitchAssignerControlViewModel();
        public LedSwitchAssignerControlViewModel CWeighting { get; } = new LedSwitchAssignerControlViewModel();

        public virtual void LoadInScope(AssignerScope assignerScope)
        {
            assignerScope.BuildAssignerControls(new Dictionary<IBuildsAssignerControl, string>
            {
                { Uncalibrated, "UnCal" },
                { ZWeighting, "Z" },
                { AWeighting, "A" },
                { CWeighting, "C" }
            });
        }
    }
}
