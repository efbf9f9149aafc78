/*
 * Builds level data for a multi-bar meter that can show overload. For each bar it keeps the
 * maximum signal and peak level over all of the bar's meter entries, in dB, plus an overload flag.
 * It also keeps a 6 dB indicator that latches for a hold time taken from the meter settings. The
 * first bar also feeds the metered signal level object, which is refreshed both when the bars
 * change and before each readout.
 */
using System;
using System.Diagnostics;
using System.Linq;
using PRIRORA.DisplayUtils;
using PRIRORA.MeterSlotsLib;
using PRIRORA.NetworkTypes;
using PRIRORA.UtilsLib;
using PRIRORA.UtilsLib.Ranges;

namespace PRIRORA.LiveTabletBridge.MVVM.MeterLevelVms {
  public class TabletOverloadableSignalLevelVm : TabletMeterViewModel {
    public const double InitDisplayDbVal = -43;
    MeteredSignalLevel m_meteredSignalLevel = new MeteredSignalLevel(InitDisplayDbVal);
    long m_lastOverload6dB = 0;
    bool m_overload6dB = false;

    public TabletOverloadableSignalLevelVm() {
      MaxDisplayBars = 6;
    }

    protected override void OnSingleMeterBarsChanged() {
      if (SingleMeterBars == null || SingleMeterBars.Count == 0) {
        return;
      }
      NumberOfBars = SingleMeterBars.Count;
      m_meteredSignalLevel.MeterInfo = SingleMeterBars[0];
      m_meteredSignalLevel.Refresh();
    }

    public override double[] GetMeterLevelsAsDoubleArray() {
      if (SingleMeterBars == null) {
        return null;
      }
      m_meteredSignalLevel.Refresh();
      // Four slots per bar: signal fill, peak fill, overload flag, 6 dB flag.
      double[] dataarray = new double[NumberOfBars * 4];
      int h = 0;
      foreach (var bar in SingleMeterBars) {
        double sighold = InitDisplayDbVal;
        double peakhold = InitDisplayDbVal;
        bool overload = false;

        //find MAX values from all available entries
        foreach (var entry in bar.MeterEntries) {
          double[] levels = MeterSlots.GetRawAndPeakMeterValue(entry);

          //calc signal level
          double sigholdCandidate;
          // NaN or non-positive amplitudes fall back to the floor value; otherwise the amplitude
          // is clamped to the signal range and converted as 20·log10, so 0.5 gives about -6.02 dB.
          if (double.IsNaN(levels[0]) || levels[0] <= 0) {
            sigholdCandidate = InitDisplayDbVal;
          } else {
            sigholdCandidate = 20 * Math.Log10(levels[0].RangeLimit(m_minSignalLevel, m_maxSignalLevel));
          }
          //calc peak level
          double peakholdCandidate;
          if (double.IsNaN(levels[1]) || levels[1] <= 0) {
            peakholdCandidate = InitDisplayDbVal;
          } else {
            // The peak amplitude is converted without clamping.
            peakholdCandidate = 20 * Math.Log10(levels[1]);
          }

          sighold = Math.Max(sighold, sigholdCandidate);
          peakhold = Math.Max(peakhold, peakholdCandidate);

          //set overload level (max of all entries)
          if (!overload) {
            // Once any entry reports overload, later entries are not queried.
            overload = MeterSlots.GetMeterOverload(entry);
          }
        }

        //check peak (for 6dBFS indicator)
        long now = Stopwatch.GetTimestamp();
        // The 6 dB flag is one field shared by all bars and calls, so a bar that trips it also
        // lights it for the bars after it until the hold expires.
        if (sighold >= 6) {
          m_overload6dB = true;
          m_lastOverload6dB = now;
        } else if (m_overload6dB) {
          //check if overload duration has passed already
          //If MeterSettings.OverloadHoldDuration is 61, this means infinite hold time
          bool holdInfinitely = (Singleton<MeterSettings>.Instance.OverloadHoldDuration == 61);
          // Timestamps are in ticks, so the hold in seconds is scaled by ticks per second; a hold
          // of 2 allows 2 × Frequency ticks, while 61 uses Int32.MaxValue seconds and so never
          // practically expires.
          if ((now - m_lastOverload6dB) > Stopwatch.Frequency * (holdInfinitely ? Int32.MaxValue : Singleton<MeterSettings>.Instance.OverloadHoldDuration)) {
            m_overload6dB = false;
          }
        }

        //set signal level, meter fill scale
        dataarray[h * 4] = MeterTableScale.GetMeterFill(sighold, m_displayType);
        dataarray[h * 4 + 1] = MeterTableScale.GetMeterFill(peakhold, m_displayType);
        // Flags are encoded as 1 or 0 so they fit the double array.
        dataarray[h * 4 + 2] = overload ? 1 : 0;
        dataarray[h * 4 + 3] = m_overload6dB ? 1 : 0;
        ++h;
      } //for each bar
      return dataarray;
    }

  }
}
