// Stand-in for the maker's Effects library: the parametric EQ page of the effects rack (6-band PEQ10_6 or 10-band PEQ10).
using PRIRORA.NetworkTypes;
using PRIRORA.UIFramework.Assigner;

namespace PRIRORA.Effects.ViewModels.EQ
{
    public partial class EqControlViewModel : ContainerViewModel, ILoadsInAssignerScope
    {
        public EqControlViewModel(EffectsRackType effectType)
        {
            EffectType = effectType;
            TransferFunction = new EqTransferFunctionViewModel(effectType == EffectsRackType.PEQ10_6 ? 4 : 8);
        }

        public EffectsRackType EffectType { get; }
        public EqTransferFunctionViewModel TransferFunction { get; }

        public virtual void LoadInScope(AssignerScope assignerScope)
        {
            TransferFunction.LoadInScope(assignerScope);
        }
    }
}
