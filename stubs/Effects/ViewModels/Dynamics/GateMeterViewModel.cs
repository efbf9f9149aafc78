// Stand-in for the maker's Effects library: the rack gate's traffic-light meter and its enable switch.
using PRIRORA.UIFramework.Assigner;

namespace PRIRORA.Effects.ViewModels.Dynamics
{
    public partial class GateMeterViewModel
    {
        public LedSwitchAssignerControlViewModel Enabled { get; } = new LedSwitchAssignerControlViewModel();
    }
}
