// Stand-in for the maker's Effects library: the dynamic EQ's metered curve: each band's filter shape with the gain the
// console meters right now. Each band's graph control (index band - 1) is prepared with the band's gain meter slot
// (raw linear, 1.0 = 0 dB).
using System;
using System.Linq;
using PRIRORA.DisplayUtils;
using PRIRORA.Effects.ViewModels.Tools;
using PRIRORA.MeterSlotsLib;
using PRIRORA.UIFramework.Assigner;

namespace PRIRORA.Effects.ViewModels.Dynamics.DynamicEQ
{
    public partial class DynamicEQMeteredGraphViewModel
    {
        readonly MeterGraphViewModel[] m_bandMeters;
        bool m_running;

        public DynamicEQMeteredGraphViewModel(FxEqGraphCalc shapes)
        {
            m_bandMeters = Enumerable.Range(0, shapes.NumFunctions).Select(_ => new MeterGraphViewModel()).ToArray();
            GraphCalc = new FxEqGraphCalc(shapes.NumFunctions, band => MeteredBand(shapes.GetParams(band), band));
        }

        public FxEqGraphCalc GraphCalc { get; }

        public void FirstViewAttached()
        {
            m_running = true;
        }

        public void LoadInScope(AssignerScope assignerScope, string name)
        {
            for (int i = 0; i < m_bandMeters.Length; i++)
                new AssignerScope { NamePrefix = assignerScope.NamePrefix, Regularity = assignerScope.Regularity, Regular = assignerScope.Regular, Index = i }
                    .BuildAssignerControl(m_bandMeters[i], name);
        }

        FxEqParams MeteredBand(FxEqParams shape, int band)
        {
            var meter = m_bandMeters[band].SourceInfoList?.FirstOrDefault()?.FirstMeter;
            if (shape == null || !m_running || meter == null)
                return null;
            double raw = MeterSlots.GetRawMeterValue(meter);
            return double.IsNaN(raw) || raw <= 0 ? null : new FxEqParams(shape.Type, shape.Frequency, 20 * Math.Log10(raw), shape.Q);
        }
    }
}
