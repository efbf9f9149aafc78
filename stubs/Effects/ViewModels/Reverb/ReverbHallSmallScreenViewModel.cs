// Stand-in for the maker's Effects library: the hall and room reverb page.
using PRIRORA.NetworkTypes;

namespace PRIRORA.Effects.ViewModels.Reverb
{
    public partial class ReverbHallSmallScreenViewModel : SmallScreenEffectViewModel
    {
        public ReverbHallSmallScreenViewModel(EffectsRackType type)
            : base("", "Label", "Mix", "ErVerbMix", "PreDelay", "VerbSize", "VerbDecay", "VerbDampingLow", "VerbDampingHigh", "ErSize", "ErDensity", "ErLength", "ErCurve", "ErDampingLow", "ErDampingHigh")
        {
        }
    }
}
