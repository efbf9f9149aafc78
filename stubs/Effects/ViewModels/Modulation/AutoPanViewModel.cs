// Stand-in for the maker's Effects library: the auto-pan page.
namespace PRIRORA.Effects.ViewModels.Modulation
{
    public partial class AutoPanViewModel : SmallScreenEffectViewModel
    {
        public AutoPanViewModel(bool makeLabels, bool makeMeter)
            : base("", makeLabels ? "Label" : null, "Offset", "Width", "Rate", "Steps", "Smoothing")
        {
        }
    }
}
