// Stand-in for the maker's Effects library: the degenerate reverb page.
namespace PRIRORA.Effects.ViewModels.Reverb
{
    public partial class ReverbDegenViewModel : SmallScreenEffectViewModel
    {
        public ReverbDegenViewModel(bool makeLabels)
            : base("", makeLabels ? "Display" : null, "Mix", "PreDelay", "Size", "Damping", "Texture", "Amount", "HpfFreq", "LpfFreq")
        {
        }
    }
}
