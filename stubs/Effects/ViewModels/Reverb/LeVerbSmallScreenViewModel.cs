// Stand-in for the maker's Effects library: the LeVerb page.
namespace PRIRORA.Effects.ViewModels.Reverb
{
    public partial class LeVerbSmallScreenViewModel : SmallScreenEffectViewModel
    {
        public LeVerbSmallScreenViewModel()
            : base("", "Display", "Input", "Pre", "Room", "Reflect", "LowPass", "HighPass", "Output", "Mix")
        {
        }
    }
}
