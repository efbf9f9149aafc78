// Stand-in for the maker's Effects library: a band's gain parameter (static gain or gain range) and its select switch.
using PRIRORA.UIFramework.Assigner;

namespace PRIRORA.Effects.ViewModels.Dynamics.DynamicEQ
{
    public partial class DynamicEQGainViewModel
    {
        public LedSwitchAssignerControlViewModel SelectViewModel { get; } = new LedSwitchAssignerControlViewModel();
    }
}
