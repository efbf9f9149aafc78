// Stand-in for the maker's Effects library: the three-band compressor page (the per-band controls follow the selected band).
namespace PRIRORA.Effects.ViewModels.Dynamics
{
    public partial class MultiBandCompSmallScreenViewModel : SmallScreenEffectViewModel
    {
        public MultiBandCompSmallScreenViewModel()
            : base("", "Display", "LowFreq", "HighFreq", "Threshold", "Ratio", "Attack", "Release", "Knee", "MaxGR", "MakeUp")
        {
        }
    }
}
