// Stand-in for the maker's Effects library: the band-split flanger page.
namespace PRIRORA.Effects.ViewModels.Modulation
{
    public partial class FlangerBandSplitViewModel : SmallScreenEffectViewModel
    {
        public FlangerBandSplitViewModel(bool makeLabels)
            : base("", makeLabels ? "Display" : null, "Mix", "ModRate", "ModDepth", "Feedback")
        {
        }
    }
}
