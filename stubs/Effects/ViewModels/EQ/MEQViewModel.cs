// Stand-in for the maker's Effects library: the multi-band EQ page, the overall and per-band gain faders.
using System.Linq;
using PRIRORA.NetworkTypes;

namespace PRIRORA.Effects.ViewModels.EQ
{
    public partial class MEQViewModel : SmallScreenEffectViewModel
    {
        public MEQViewModel(EffectsRackType type, int numBands)
            : base("", null, new[] { "GainFader" }.Concat(Enumerable.Range(1, numBands).Select(b => "EQGainFader" + b)).ToArray())
        {
        }
    }
}
