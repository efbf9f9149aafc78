// Stand-in for the maker's SmallScreen library: a path's full EQ page; its section graphs take the filter parameters their console functions display.
using PRIRORA.Effects.ViewModels.EQ;
using PRIRORA.NetworkTypes;
using PRIRORA.UIFramework.Assigner;

namespace PRIRORA.SmallScreen.Shared.Data.PathDetails
{
    public partial class EqVm : ContainerViewModel
    {
        readonly AssignerRegularity m_regularity;

        public EqVm(AssignerRegularity regularity)
        {
            m_regularity = regularity;
        }

        public string OptionalInstancePrefix { get; set; }
        public EqTransferFunctionViewModel TransferFunction { get; } = new EqTransferFunctionViewModel(4);
        public BandParameterValueLabelsViewModel BandParameterValueLabels { get; } = new BandParameterValueLabelsViewModel();

        public override void Load()
        {
            base.Load();
            var scope = new AssignerScope { Regularity = m_regularity, Regular = m_regularity.Min(), NamePrefix = OptionalInstancePrefix + "SsFullEQ." };
            scope.BuildAssignerControl(TransferFunction.HPFGraph, "HPFGraph");
            scope.BuildAssignerControl(TransferFunction.LPFGraph, "LPFGraph");
            scope.BuildAssignerControl(TransferFunction.Band1Graph, "Band1Graph");
            scope.BuildAssignerControl(TransferFunction.Band2Graph, "Band2Graph");
            scope.BuildAssignerControl(TransferFunction.Band3Graph, "Band3Graph");
            scope.BuildAssignerControl(TransferFunction.Band4Graph, "Band4Graph");
            BandParameterValueLabels.LoadInScope(scope);
        }
    }
}
