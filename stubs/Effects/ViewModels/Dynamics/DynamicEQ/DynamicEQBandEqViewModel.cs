// Stand-in for the maker's Effects library: the EQ parameters of one dynamic EQ band.
namespace PRIRORA.Effects.ViewModels.Dynamics.DynamicEQ
{
    public partial class DynamicEQBandEqViewModel
    {
        public DynamicEQGainViewModel StaticGain { get; } = new DynamicEQGainViewModel();
        public DynamicEQGainViewModel GainRange { get; } = new DynamicEQGainViewModel();
    }
}
