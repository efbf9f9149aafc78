// Stand-in for the maker's Effects library: the de-noiser page.
namespace PRIRORA.Effects.ViewModels.Dynamics
{
    public partial class DeNoiserSmallScreenViewModel : SmallScreenEffectViewModel
    {
        public DeNoiserSmallScreenViewModel()
            : base("", "Display", "Threshold")
        {
        }
    }
}
