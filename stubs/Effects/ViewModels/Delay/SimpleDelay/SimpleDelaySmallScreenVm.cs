// Stand-in for the maker's Effects library: the simple delay page.
using PRIRORA.NetworkTypes;

namespace PRIRORA.Effects.ViewModels.Delay.SimpleDelay
{
    public partial class SimpleDelaySmallScreenVm : SmallScreenEffectViewModel
    {
        public SimpleDelaySmallScreenVm(EffectsRackType type, bool makeLabels)
            : base("", makeLabels ? "Display" : null, "Mix", "DelayTime", "Feedback", "LowPass", "HighPass", "ModRate", "ModDepth")
        {
        }
    }
}
