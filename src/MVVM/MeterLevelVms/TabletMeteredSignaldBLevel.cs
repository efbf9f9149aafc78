/*
 * Produces a dB reading and a clipping flag for a signal meter. When the bars change, the signal
 * format of the first bar's first entry decides whether the DAW-control helper or the plain
 * signal-level helper follows that bar. Each poll refreshes the chosen helper and converts raw
 * entries to dB, optionally clamping them to m_minSignalLevel..m_maxSignalLevel first. It also ORs
 * every entry's overload flag into IsClipping.
 */
using System;
using PRIRORA.DisplayUtils.MeterFormatConverter;
using PRIRORA.MeterSlotsLib;
using PRIRORA.UtilsLib.Ranges;

namespace PRIRORA.LiveTabletBridge.MVVM.MeterLevelVms
{
    public class TabletMeteredSignaldBLevel : TabletMeterViewModel
    {
        /// <summary>
        /// The starting level of -43 dB is passed to the signal-level helper.
        /// </summary>
        public const double InitDisplayDbVal = -43.0;
        /// <summary>
        /// When true, raw values are limited by RangeLimitHelper to the min and max signal levels
        /// before the log conversion.
        /// </summary>
        protected bool m_withRangeLimits;
        private MeteredSignalLevel m_meteredSignalLevel = new(InitDisplayDbVal);
        private MeteredDawControlSignalLevel m_dawMeteredSignalLevel = new();

        /// <summary>
        /// Cached on a bar change so that every poll refreshes the same helper without reading the
        /// format again.
        /// </summary>
        private SignalFormat m_signalFormat;

        public TabletMeteredSignaldBLevel() : base()
        {
        }

        protected override void OnSingleMeterBarsChanged()
        {
            if (SingleMeterBars == null || SingleMeterBars.Count == 0)
                return;

            // A single output value, however many bars or entries there are.
            NumberOfBars = 1;

            if (SingleMeterBars[0].MeterEntries.Count > 0)
            {
                m_signalFormat = MeterSlots.GetSignalFormat(SingleMeterBars[0].MeterEntries[0]);

                if (m_signalFormat == SignalFormat.DAW_CONTROL_SIGNAL)
                {
                    m_dawMeteredSignalLevel.MeterInfo = SingleMeterBars[0];
                    m_dawMeteredSignalLevel.Refresh();
                }
                else
                {
                    m_meteredSignalLevel.MeterInfo = SingleMeterBars[0];
                    m_meteredSignalLevel.Refresh();
                }
            }
        }

        public override double[] GetMeterLevelsAsDoubleArray()
        {
            if (SingleMeterBars == null)
                return null;

            if (m_signalFormat == SignalFormat.DAW_CONTROL_SIGNAL)
                m_dawMeteredSignalLevel.Refresh();
            else
                m_meteredSignalLevel.Refresh();

            // After a non-empty bar change NumberOfBars is 1, so only the first entry's dB value
            // is stored. Later entries still add to the overload flag.
            var values = new double[NumberOfBars];

            var isOverload = false;

            if (SingleMeterBars != null && SingleMeterBars.Count > 0)
            {
                int idx = 0;

                foreach (SingleMeterBarInfo meterBarInfo in SingleMeterBars)
                {
                    for (int i = 0; i < meterBarInfo.MeterEntries.Count; i++)
                    {
                        var meterValue = MeterSlots.GetRawMeterValue(meterBarInfo.MeterEntries[i]);
                        isOverload |= MeterSlots.GetMeterOverload(meterBarInfo.MeterEntries[i]);
                        double dBLevel;

                        // Non-positive or NaN raw values show the scale floor MinScaleLevelDBs.
                        // Otherwise raw 0.1 gives 20*log10(0.1) = -20 dB.
                        if (double.IsNaN(meterValue) || (meterValue <= 0))
                            dBLevel = MinScaleLevelDBs;
                        else if (m_withRangeLimits)
                            dBLevel = 20 * Math.Log10(RangeLimitHelper.RangeLimit(meterValue, m_minSignalLevel, m_maxSignalLevel));
                        else
                            dBLevel = 20 * Math.Log10(meterValue);

                        if (idx < values.Length)
                        {
                            values[idx] = dBLevel;
                            idx++;
                        }
                    }
                }
            }

            // Clipping is set if any entry in any bar reported overload during this poll.
            IsClipping = isOverload;
            return values;
        }
    }
}
