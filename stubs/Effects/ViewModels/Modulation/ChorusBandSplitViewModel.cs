// Stand-in for the maker's Effects library: the band-split chorus page.
namespace PRIRORA.Effects.ViewModels.Modulation
{
    public partial class ChorusBandSplitViewModel : SmallScreenEffectViewModel
    {
        public ChorusBandSplitViewModel(bool makeLabels)
            : base("", makeLabels ? "Display" : null, "Mix", "ModRateLow", "ModDepthLow", "ModRateMid", "ModDepthMid", "ModRateHigh", "ModDepthHigh", "BandMix")
        {
        }
    }
}
