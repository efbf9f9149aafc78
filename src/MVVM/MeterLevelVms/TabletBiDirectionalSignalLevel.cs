/*
 * Turns raw meter readings into signed meter fills, so a level can be drawn above or below zero.
 * When the bars change, only NumberOfBars is updated. Each poll converts every entry of every bar
 * to dB, looks up its fill with the current display type, and negates the fill when the dB value
 * is negative.
 */
using System;
using PRIRORA.DisplayUtils.MeterFormatConverter;
using PRIRORA.MeterSlotsLib;

namespace PRIRORA.LiveTabletBridge.MVVM.MeterLevelVms
{
    // meter that show a value can be positiv or negativ.
    public class TabletBiDirectionalSignalLevel : TabletMeterViewModel
    {
        public const double InitDisplayDbVal = 0.0;

        public TabletBiDirectionalSignalLevel() : base()
        {
            
        }

        /// <summary>
        /// Empty or null bars leave NumberOfBars unchanged.
        /// </summary>
        protected override void OnSingleMeterBarsChanged()
        {
            if (SingleMeterBars == null || SingleMeterBars.Count == 0)
                return;

            NumberOfBars = SingleMeterBars.Count;
        }

        public override double[] GetMeterLevelsAsDoubleArray()
        {
            if (SingleMeterBars == null || SingleMeterBars.Count == 0)
                return null;

            // The array length comes from the first bar's entry count alone. Entries from later
            // bars only fill the slots that remain, and any extras are dropped by the index check
            // below.
            var meterLevelAsDoubleArray = new double[SingleMeterBars[0].MeterEntries.Count];

            if (SingleMeterBars != null && SingleMeterBars.Count > 0)
            {
                int idx = 0;

                foreach (SingleMeterBarInfo meterBarInfo in SingleMeterBars)
                {
                    for (int i = 0; i < meterBarInfo.MeterEntries.Count; i++)
                    {
                        double meterValue = MeterSlots.GetRawMeterValue(meterBarInfo.MeterEntries[i]);
                        double dBLevel = 0;

                        // Zero, negative or NaN raw values map to 0 dB, so they get the 0 dB fill
                        // and keep a positive sign.
                        if (double.IsNaN(meterValue) || (meterValue <= 0))
                            dBLevel = 0;
                        else
                            dBLevel = 20 * Math.Log10(meterValue);

                        double meterFill = MeterTableScale.GetMeterFill(dBLevel, m_displayType);

                        // Raw 0.5 gives about -6.02 dB, so its fill is negated; raw 2 gives about
                        // +6.02 dB and keeps a positive fill.
                        if (dBLevel < 0)
                            meterFill = -meterFill;

                        if (idx < meterLevelAsDoubleArray.Length)
                        {
                            meterLevelAsDoubleArray[idx] = meterFill;
                            idx++;
                        }
                    }
                }
            }

            return meterLevelAsDoubleArray;
        }
    }
}
