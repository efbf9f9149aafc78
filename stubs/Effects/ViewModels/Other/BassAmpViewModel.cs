// Stand-in for the maker's Effects library: the bass amp page.
namespace PRIRORA.Effects.ViewModels.Other
{
    public partial class BassAmpViewModel : SmallScreenEffectViewModel
    {
        public BassAmpViewModel(bool makeLabels)
            : base("", makeLabels ? "Display" : null, "Drive", "Presence", "Blend", "Bass", "Mid", "Treble", "PostGain")
        {
        }
    }
}
