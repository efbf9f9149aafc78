// Stand-in for the maker's Effects library: the guitar chorus page.
namespace PRIRORA.Effects.ViewModels.Modulation
{
    public partial class ChorusGuitarViewModel : SmallScreenEffectViewModel
    {
        public ChorusGuitarViewModel(bool makeLabels)
            : base("", makeLabels ? "Display" : null, "Mix", "ModRate", "ModDepth", "Width", "ToneLow", "ToneMid", "ToneHigh")
        {
        }
    }
}
