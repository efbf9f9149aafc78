// Stand-in for the maker's Effects library: the vocal and stereo chorus page.
using PRIRORA.NetworkTypes;

namespace PRIRORA.Effects.ViewModels.Modulation
{
    public partial class VoicedChorusViewModel : SmallScreenEffectViewModel
    {
        public VoicedChorusViewModel(EffectsRackType type, bool makeLabels)
            : base("", makeLabels ? "Display" : null, "Mix", "ModRate", "ModDepth", "Width")
        {
        }
    }
}
