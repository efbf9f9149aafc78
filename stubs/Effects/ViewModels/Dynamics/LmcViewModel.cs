// Stand-in for the maker's Effects library: the listen-mic compressor page.
namespace PRIRORA.Effects.ViewModels.Dynamics
{
    public partial class LmcViewModel : SmallScreenEffectViewModel
    {
        public LmcViewModel(bool makeLabels)
            : base("", makeLabels ? "Display" : null, "Mix", "Comp", "MakeUp")
        {
        }
    }
}
