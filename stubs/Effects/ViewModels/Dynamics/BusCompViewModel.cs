// Stand-in for the maker's Effects library: the bus compressor page.
namespace PRIRORA.Effects.ViewModels.Dynamics
{
    public partial class BusCompViewModel : SmallScreenEffectViewModel
    {
        public BusCompViewModel()
            : base("", "Label", "Mix", "InputGain", "Threshold", "MakeUp", "ScHpfFreq")
        {
        }
    }
}
