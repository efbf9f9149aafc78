// Stand-in for the maker's Effects library: the ping-pong delay page.
namespace PRIRORA.Effects.ViewModels.Delay.PingPongDelay
{
    public partial class PingPongDelaySmallScreenVm : SmallScreenEffectViewModel
    {
        public PingPongDelaySmallScreenVm()
            : base("", "Label", "Mix", "DelayTime", "DelayTimeOffset", "Feedback", "Width")
        {
        }
    }
}
