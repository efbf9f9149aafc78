// Stand-in for the maker's Effects library: the multi-tap delay page.
using PRIRORA.NetworkTypes;

namespace PRIRORA.Effects.ViewModels.Delay.MultiTapDelay
{
    public partial class MultiTapDelaySmallScreenVm : SmallScreenEffectViewModel
    {
        public MultiTapDelaySmallScreenVm(EffectsRackType type, bool makeLabels)
            : base("", makeLabels ? "Display" : null, "Mix", "Gain", "Delay", "Feedback", "FilterFrequency", "ModRate", "ModDepth")
        {
        }
    }
}
