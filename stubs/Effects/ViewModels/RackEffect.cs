// Stand-in for the maker's Effects library: an effect in the rack, by its type.
using PRIRORA.NetworkTypes;

namespace PRIRORA.Effects.ViewModels
{
    public partial class RackEffect
    {
        public RackEffect(EffectsRackType rackType)
        {
            RackType = rackType;
        }

        public EffectsRackType RackType { get; }
    }
}
