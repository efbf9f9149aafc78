// Stand-in for the maker's Effects library: the enhancer page.
namespace PRIRORA.Effects.ViewModels.Other
{
    public partial class EnhancerSmallScreenViewModel : SmallScreenEffectViewModel
    {
        public EnhancerSmallScreenViewModel()
            : base("", "Display", "Input", "LfCutOff", "LfDrive", "LfAmount", "HfCutOff", "HfDrive", "HfAmount", "Output")
        {
        }
    }
}
