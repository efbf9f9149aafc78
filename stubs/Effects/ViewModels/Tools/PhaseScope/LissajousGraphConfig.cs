// Stand-in for the maker's Effects library: where a Lissajous graph's samples sit: interleaved x,y pairs in consecutive meter slots.
using PRIRORA.MeterSlotsLib;

namespace PRIRORA.Effects.ViewModels.Tools.PhaseScope
{
    public partial class LissajousGraphConfig
    {
        public int m_numPointsPerMeterPacket;
        public MeterEntry m_firstMeter;
    }
}
