// Stand-in for the maker's Effects library: the Lissajous graph; its console function prepares it with a run of
// meter slots holding interleaved x,y samples.
using PRIRORA.MeterSlotsLib;
using PRIRORA.NetworkTypes;
using PRIRORA.UIFramework.Assigner;

namespace PRIRORA.Effects.ViewModels.Tools.PhaseScope
{
    public partial class LissajousGraphViewModel : AssignerControlViewModel
    {
        public LissajousGraphConfig GraphConfig { get; } = new LissajousGraphConfig();

        protected override void HandlePrepare(PrepareEventArgs e)
        {
            if (!(e is MeterGraphPrepareEventArgs graph) || graph.SourceInfoList.Count == 0)
                return;
            GraphConfig.m_firstMeter = graph.SourceInfoList[0].FirstMeter;
            GraphConfig.m_numPointsPerMeterPacket = graph.SourceInfoList[0].NumMeters / 2;
        }
    }
}
