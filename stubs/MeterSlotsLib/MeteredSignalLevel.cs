// Stand-in for the maker's MeterSlotsLib library: a level object that reads the first entry of
// a meter bar and keeps its level in dB (its initial level while the slot has no data).
using System;
using PRIRORA.DisplayUtils.MeterFormatConverter;

namespace PRIRORA.MeterSlotsLib
{
    public partial class MeteredSignalLevel
    {
        private readonly double m_initDb;

        public MeteredSignalLevel(double initDb)
        {
            m_initDb = initDb;
            DecibelLevel = initDb;
        }

        public SingleMeterBarInfo MeterInfo { get; set; }

        public MeterDisplayType DisplayType { get; private set; }

        public double DecibelLevel { get; private set; }

        public void SetMeterDisplayType(MeterDisplayType type)
        {
            DisplayType = type;
        }

        public void Reset()
        {
            DecibelLevel = m_initDb;
        }

        public void Refresh()
        {
            if (MeterInfo == null || MeterInfo.MeterEntries.Count == 0)
            {
                return;
            }
            double raw = MeterSlots.GetRawMeterValue(MeterInfo.MeterEntries[0]);
            DecibelLevel = double.IsNaN(raw) || raw <= 0 ? m_initDb : 20 * Math.Log10(raw);
        }
    }

    public partial class MeteredDawControlSignalLevel : MeteredSignalLevel
    {
        public MeteredDawControlSignalLevel() : base(0)
        {
        }
    }

    public partial class MeteredCompressorLevel : MeteredSignalLevel
    {
        public MeteredCompressorLevel(double initDb, MeterDisplayType type) : base(initDb)
        {
            SetMeterDisplayType(type);
        }
    }
}
