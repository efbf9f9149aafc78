// Stand-in for the maker's Effects library: the gated reverb page.
namespace PRIRORA.Effects.ViewModels.Reverb
{
    public partial class ReverbGatedViewModel : SmallScreenEffectViewModel
    {
        public ReverbGatedViewModel(bool makeLabels)
            : base("", makeLabels ? "Display" : null, "Mix", "VerbSize", "VerbDiffusion", "VerbColour", "GateTime", "GateRelease", "Threshold")
        {
        }
    }
}
