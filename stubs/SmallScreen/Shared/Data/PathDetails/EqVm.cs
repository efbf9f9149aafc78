// Stand-in for the maker's SmallScreen library: a path's full EQ page; the band and filter controls set the sections of its transfer function.
using System.Collections.Generic;
using System.Linq;
using PRIRORA.DisplayUtils;
using PRIRORA.NetworkTypes;
using PRIRORA.UIFramework.Assigner;

namespace PRIRORA.SmallScreen.Shared.Data.PathDetails
{
    public partial class EqVm : ContainerViewModel
    {
        const int NumBands = 4;

        readonly AssignerRegularity m_regularity;
        readonly RealAssignerControlViewModel m_hpfFrequency = new RealAssignerControlViewModel();
        readonly RealAssignerControlViewModel m_lpfFrequency = new RealAssignerControlViewModel();
        readonly RealAssignerControlViewModel[] m_frequency = NewReals(), m_gain = NewReals(), m_q = NewReals();

        public EqVm(AssignerRegularity regularity)
        {
            m_regularity = regularity;
            TransferFunction = new EQTransferFunction(NumBands);
            BandParameterValueLabels = new BandParameterValueLabelsViewModel();
            m_hpfFrequency.Value.ValueChanged += (s, e) => SetFilter(TransferFunction.HPFGraph, EQFilterType.HighPass, m_hpfFrequency);
            m_lpfFrequency.Value.ValueChanged += (s, e) => SetFilter(TransferFunction.LPFGraph, EQFilterType.LowPass, m_lpfFrequency);
            for (int band = 1; band <= NumBands; band++)
            {
                int b = band;
                foreach (var control in new[] { m_frequency[b - 1], m_gain[b - 1], m_q[b - 1] })
                    control.Value.ValueChanged += (s, e) => SetBand(b);
                for (int i = (b - 1) * 3; i < b * 3; i++)
                    BandParameterValueLabels.FilterButtons[i].BoolLedStateChanged += (s, e) => SetBand(b);
            }
        }

        public string OptionalInstancePrefix { get; set; }
        public EQTransferFunction TransferFunction { get; }
        public BandParameterValueLabelsViewModel BandParameterValueLabels { get; }

        public override void Load()
        {
            base.Load();
            var scope = new AssignerScope { Regularity = m_regularity, Regular = m_regularity.Min(), NamePrefix = OptionalInstancePrefix + "SsFullEQ." };
            scope.BuildAssignerControls(new Dictionary<IBuildsAssignerControl, string>
            {
                { m_hpfFrequency, "HPFFrequency" },
                { m_lpfFrequency, "LPFFrequency" },
            });
            for (int band = 1; band <= NumBands; band++)
            {
                AssignerScope bandScope = scope.Extend("");
                bandScope.Index = band;
                bandScope.BuildAssignerControls(new Dictionary<IBuildsAssignerControl, string>
                {
                    { m_frequency[band - 1], "BandFrequency" },
                    { m_gain[band - 1], "BandGain" },
                    { m_q[band - 1], "BandQ" },
                });
            }
            BandParameterValueLabels.LoadInScope(scope);
        }

        void SetFilter(EQGraphViewModel graph, EQFilterType type, RealAssignerControlViewModel frequency)
        {
            graph.SetParams(new EQGraphParams { FilterType = type, Frequency = frequency.Value.Value });
        }

        void SetBand(int band)
        {
            EQGraphViewModel graph = new[] { TransferFunction.Band1Graph, TransferFunction.Band2Graph, TransferFunction.Band3Graph, TransferFunction.Band4Graph }[band - 1];
            graph.SetParams(new EQGraphParams
            {
                FilterType = BandParameterValueLabels.BandType(band),
                Frequency = m_frequency[band - 1].Value.Value,
                Gain = m_gain[band - 1].Value.Value,
                Q = m_q[band - 1].Value.Value,
            });
        }

        static RealAssignerControlViewModel[] NewReals()
            => Enumerable.Range(0, NumBands).Select(_ => new RealAssignerControlViewModel()).ToArray();
    }
}
