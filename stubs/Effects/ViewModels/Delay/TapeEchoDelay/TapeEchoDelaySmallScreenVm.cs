// Stand-in for the maker's Effects library: the tape echo page.
namespace PRIRORA.Effects.ViewModels.Delay.TapeEchoDelay
{
    public partial class TapeEchoDelaySmallScreenVm : SmallScreenEffectViewModel
    {
        public TapeEchoDelaySmallScreenVm(bool makeLabels)
            : base("Bar", makeLabels ? "Display" : null, "Mix", "Time", "Repeats", "WowAndFlutter", "Drive", "Bass", "Treble", "OutputGain")
        {
        }
    }
}
