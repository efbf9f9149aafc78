// Stand-in for the maker's Effects library: the pitch shifter page.
namespace PRIRORA.Effects.ViewModels.Other
{
    public partial class PitchShifterViewModel : SmallScreenEffectViewModel
    {
        public PitchShifterViewModel(bool makeLabels)
            : base("", makeLabels ? "Label" : null, "Mix", "Pitch", "PitchFine", "Delay", "Feedback")
        {
        }
    }
}
