// Stand-in for the maker's Effects library: the sub-synth page.
namespace PRIRORA.Effects.ViewModels.Other
{
    public partial class SubSynthSmallScreenViewModel : SmallScreenEffectViewModel
    {
        public SubSynthSmallScreenViewModel()
            : base("", "Label", "SubGain", "LfBoost")
        {
        }
    }
}
