// Stand-in for the maker's Effects library: the graphic EQ page, the overall and per-band gain faders.
using System.Linq;
using PRIRORA.NetworkTypes;

namespace PRIRORA.Effects.ViewModels.EQ
{
    public partial class GraphicEQViewModel : SmallScreenEffectViewModel
    {
        public GraphicEQViewModel(EffectsRackType type, int numBands)
            : base("", null, new[] { "GainFader" }.Concat(Enumerable.Range(1, numBands).Select(b => "EQGainFader" + b)).ToArray())
        {
        }
    }
}
