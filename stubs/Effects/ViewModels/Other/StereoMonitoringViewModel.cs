// Stand-in for the maker's Effects library: the stereo monitoring page (buttons only).
namespace PRIRORA.Effects.ViewModels.Other
{
    public partial class StereoMonitoringViewModel : SmallScreenEffectViewModel
    {
        public StereoMonitoringViewModel()
            : base("", null)
        {
        }
    }
}
