/*
 * Reports a phase meter reading as a single value, taken raw from the first bar only when that bar
 * has exactly one entry. NaN becomes 0 and amplitudes under 0.005 in magnitude are treated as 0.
 */
using System;
using PRIRORA.DisplayUtils;
using PRIRORA.MeterSlotsLib;
using PRIRORA.NetworkTypes;
using PRIRORA.UtilsLib;
using PRIRORA.UtilsLib.Ranges;

namespace PRIRORA.LiveTabletBridge.MVVM.MeterLevelVms {
  public class TabletPhaseMeterLevel : TabletMeterViewModel {
    public const double InitDisplayVal = 0;
    const double MinSignalLevel = 0.005;
    double m_sigLevel;

    public TabletPhaseMeterLevel() {
    }
    protected override void OnSingleMeterBarsChanged() {
      if (SingleMeterBars == null || SingleMeterBars.Count == 0) {
        return;
      }
      NumberOfBars = 1;
    }

    public override double[] GetMeterLevelsAsDoubleArray() {
      if (SingleMeterBars == null) {
        return null;
      }
      double[] dataarray = new double[NumberOfBars];
      if (SingleMeterBars != null && SingleMeterBars.Count > 0) {
        // If this check fails, m_sigLevel keeps the value from the last successful read, and that
        // stale value is reported.
        if (SingleMeterBars[0] != null && SingleMeterBars[0].MeterEntries.Count == 1) {
          var meterEntry = SingleMeterBars[0].MeterEntries[0];
          double tempVal = MeterSlots.GetRawMeterValue(meterEntry);
          m_sigLevel = double.IsNaN(tempVal) ? 0 : tempVal;
          //Anything with a level amplitude less than 0.005 gets pushed to 0
          if (Math.Abs(m_sigLevel) < MinSignalLevel) {
            m_sigLevel = 0;
          }
        }
        // Written even when the entry check fails, using the retained m_sigLevel, which starts at
        // 0.
        dataarray[0] = m_sigLevel;
      }
      return dataarray;
    }
  }
}
