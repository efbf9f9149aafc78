// Stand-in for the maker's Effects library: the de-esser page.
namespace PRIRORA.Effects.ViewModels.Dynamics
{
    public partial class DeEsserSmallScreenViewModel : SmallScreenEffectViewModel
    {
        public DeEsserSmallScreenViewModel()
            : base("", "Display", "Threshold", "Ratio", "Freq")
        {
        }
    }
}
