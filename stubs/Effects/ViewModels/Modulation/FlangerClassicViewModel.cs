// Stand-in for the maker's Effects library: the classic flanger page.
namespace PRIRORA.Effects.ViewModels.Modulation
{
    public partial class FlangerClassicViewModel : SmallScreenEffectViewModel
    {
        public FlangerClassicViewModel(bool makeLabels)
            : base("", makeLabels ? "Display" : null, "Mix", "ModRate", "ModDepth", "Feedback")
        {
        }
    }
}
