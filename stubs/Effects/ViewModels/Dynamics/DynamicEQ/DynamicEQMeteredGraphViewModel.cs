// Stand-in for the maker's Effects library: the dynamic EQ's metered curve: each band's filter shape with the gain
// the console meters right now (one meter slot per band, set when its meters are prepared; raw 1.0 = 0 dB).
using System;
using System.Collections.Generic;
using PRIRORA.DisplayUtils;
using PRIRORA.MeterSlotsLib;

namespace PRIRORA.Effects.ViewModels.Dynamics.DynamicEQ
{
    public partial class DynamicEQMeteredGraphViewModel
    {
        bool m_running;

        public DynamicEQMeteredGraphViewModel(FxEqGraphCalc shapes)
        {
            GraphCalc = new FxEqGraphCalc(shapes.NumFunctions, band => MeteredBand(shapes.GetParams(band), band));
        }

        public FxEqGraphCalc GraphCalc { get; }

        public List<MeterPrepareEventArgs.SourceInfo> SourceInfoList { get; set; }

        public void FirstViewAttached()
        {
            m_running = true;
        }

        FxEqParams MeteredBand(FxEqParams shape, int band)
        {
            if (shape == null || !m_running || SourceInfoList == null || band >= SourceInfoList.Count)
                return null;
            double raw = MeterSlots.GetRawMeterValue(SourceInfoList[band].MeterEntry);
            return double.IsNaN(raw) || raw <= 0 ? null : new FxEqParams(shape.Type, shape.Frequency, 20 * Math.Log10(raw), shape.Q);
        }
    }
}
