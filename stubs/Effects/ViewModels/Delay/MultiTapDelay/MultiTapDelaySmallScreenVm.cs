// Stand-in for the maker's Effects library: the multi-tap delay page (left and right taps).
using PRIRORA.NetworkTypes;

namespace PRIRORA.Effects.ViewModels.Delay.MultiTapDelay
{
    public partial class MultiTapDelaySmallScreenVm : SmallScreenEffectViewModel
    {
        public MultiTapDelaySmallScreenVm(EffectsRackType type, bool makeLabels)
            : base("", makeLabels ? "Display" : null, "Mix", "LeftGain", "LeftDelay", "LeftFeedback", "LeftFilterFrequency", "LeftModRate", "LeftModDepth",
                "RightGain", "RightDelay", "RightFeedback", "RightFilterFrequency", "RightModRate", "RightModDepth")
        {
        }
    }
}
