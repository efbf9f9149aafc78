// Stand-in for the maker's Effects library: the envelope flanger page.
namespace PRIRORA.Effects.ViewModels.Modulation
{
    public partial class FlangerEnvelopeViewModel : SmallScreenEffectViewModel
    {
        public FlangerEnvelopeViewModel(bool makeLabels)
            : base("", makeLabels ? "Display" : null, "Mix", "ModDepth", "Feedback", "Threshold", "Sensitivity")
        {
        }
    }
}
