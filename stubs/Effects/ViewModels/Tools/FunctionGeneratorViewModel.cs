// Stand-in for the maker's Effects library: the function generator page.
namespace PRIRORA.Effects.ViewModels.Tools
{
    public partial class FunctionGeneratorViewModel : SmallScreenEffectViewModel
    {
        public FunctionGeneratorViewModel(bool makeLabels)
            : base("", makeLabels ? "Display" : null, "Gain", "Freq")
        {
        }
    }
}
