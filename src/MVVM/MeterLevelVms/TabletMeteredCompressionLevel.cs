/*
 * Reports one compression fill value. When the bars change, the first bar is handed to a
 * MeteredCompressorLevel helper. Each poll refreshes that helper and converts its decibel level to
 * a fill using the current display type.
 */
using PRIRORA.DisplayUtils.MeterFormatConverter;
using PRIRORA.MeterSlotsLib;

namespace PRIRORA.LiveTabletBridge.MVVM.MeterLevelVms
{
    public class TabletMeteredCompressionLevel : TabletMeterViewModel
    {
        public const double InitDisplayDbVal = 0.0;
        private MeteredCompressorLevel m_meteredCompressorLevel = new(0.0, MeterDisplayType.SubSynthMeterType);

        public TabletMeteredCompressionLevel() : base()
        {
            
        }

        protected override void OnSingleMeterBarsChanged()
        {
            if (SingleMeterBars == null || SingleMeterBars.Count == 0)
                return;

            NumberOfBars = SingleMeterBars.Count;

            // Only the first bar feeds the helper, while NumberOfBars still counts every bar.
            m_meteredCompressorLevel.MeterInfo = SingleMeterBars[0];
            m_meteredCompressorLevel.Refresh();
        }

        public override double[] GetMeterLevelsAsDoubleArray()
        {
            if (SingleMeterBars == null)
                return null;
            
            // An empty but non-null bar list still reaches Refresh, with whatever MeterInfo the
            // helper last held.
            m_meteredCompressorLevel.Refresh();
            // One value is returned regardless of NumberOfBars.
            var values = new double[1];
            values[0] = MeterTableScale.GetMeterFill(m_meteredCompressorLevel.DecibelLevel, m_displayType);
            return values;
        }
    }
}
