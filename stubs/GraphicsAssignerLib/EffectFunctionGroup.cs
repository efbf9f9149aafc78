// Stand-in for the maker's GraphicsAssignerLib library: the function group of one effect type (only the type is kept).
using PRIRORA.AssignerGroups;
using PRIRORA.NetworkTypes;

namespace PRIRORA.GraphicsAssignerLib
{
    public partial class EffectFunctionGroup : FunctionGroup
    {
        public EffectFunctionGroup(FunctionGroupId id, EffectsRackType effectType, string visibleFunctionName = null) : base(id)
        {
            EffectType = effectType;
        }

        public EffectsRackType EffectType { get; }
    }
}
