// Stand-in for the maker's Effects library: the contour ("draw") EQ page; its graph control shows the console's curve parameters.
using PRIRORA.DisplayUtils;
using PRIRORA.Effects.ViewModels.EQ;
using PRIRORA.UIFramework.Assigner;

namespace PRIRORA.Effects.ViewModels
{
    public partial class DrawEQViewModel : SmallScreenEffectViewModel
    {
        public DrawEQViewModel() : base("", "Display", "GainFader")
        {
        }

        public EQGraphViewModel EQGraph { get; } = new EQGraphViewModel(null, 0);
        public FxEqGraphCalc MultiGraphCalc { get; } = new FxEqGraphCalc(1);

        public override void LoadInScope(AssignerScope assignerScope)
        {
            base.LoadInScope(assignerScope);
            assignerScope.BuildAssignerControl(EQGraph, "Graph");
        }
    }
}
