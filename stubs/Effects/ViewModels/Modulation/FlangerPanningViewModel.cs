// Stand-in for the maker's Effects library: the panning flanger page.
namespace PRIRORA.Effects.ViewModels.Modulation
{
    public partial class FlangerPanningViewModel : SmallScreenEffectViewModel
    {
        public FlangerPanningViewModel(bool makeLabels)
            : base("", makeLabels ? "Display" : null, "Mix", "ModRate", "ModDepth", "Feedback", "PanRate", "PanDepth")
        {
        }
    }
}
