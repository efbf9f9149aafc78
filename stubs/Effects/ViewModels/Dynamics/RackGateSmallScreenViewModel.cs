// Stand-in for the maker's Effects library: the rack gate page.
using PRIRORA.UIFramework.Assigner;

namespace PRIRORA.Effects.ViewModels.Dynamics
{
    public partial class RackGateSmallScreenViewModel : SmallScreenEffectViewModel
    {
        public RackGateSmallScreenViewModel()
            : base("", "Display", "Threshold", "Range", "HpfFreq", "LpfFreq", "Attack", "Release", "Hold")
        {
            AddChildren(GateMeter.Enabled);
        }

        public GateMeterViewModel GateMeter { get; } = new GateMeterViewModel();

        public override void LoadInScope(AssignerScope assignerScope)
        {
            base.LoadInScope(assignerScope);
            assignerScope.BuildAssignerControl(GateMeter.Enabled, "TrafficLightMeterIn");
        }
    }
}
