// Stand-in for the maker's Effects library: the multi-format monitoring page.
namespace PRIRORA.Effects.ViewModels.Other
{
    public partial class MultiFormatMonitoringViewModel : SmallScreenEffectViewModel
    {
        public MultiFormatMonitoringViewModel()
            : base("", "Label", "BassManagementCrossoverFreq", "BassManagementLevel")
        {
        }
    }
}
