// Stand-in for the maker's Effects library: the plate reverb page.
namespace PRIRORA.Effects.ViewModels.Reverb
{
    public partial class ReverbPlateViewModel : SmallScreenEffectViewModel
    {
        public ReverbPlateViewModel(bool makeLabels)
            : base("", makeLabels ? "Display" : null, "Mix", "ErVerbMix", "VerbSize", "VerbDecay", "VerbDiffusion", "VerbDampLow", "VerbDampHigh", "VerbColour")
        {
        }
    }
}
