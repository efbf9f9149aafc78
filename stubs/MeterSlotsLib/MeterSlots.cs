// Stand-in for the maker's MeterSlotsLib library: the in-memory store of meter slot values that
// the meter feed sets (raw linear level, 1.0 = 0 dB; NaN when a slot has no data).
using System.Collections.Generic;

namespace PRIRORA.MeterSlotsLib
{
    public static partial class MeterSlots
    {
        private class Slot
        {
            public double Raw = double.NaN;
            public double Peak = double.NaN;
            public bool Overload;
            public SignalFormat Format;
        }

        private static readonly Dictionary<(int, int), Slot> s_slots = new Dictionary<(int, int), Slot>();

        public static void SetMeterValue(int meterNum, int meterType, double raw, double peak = double.NaN,
            bool overload = false, SignalFormat format = SignalFormat.Ppm)
        {
            lock (s_slots)
            {
                s_slots[(meterNum, meterType)] = new Slot { Raw = raw, Peak = peak, Overload = overload, Format = format };
            }
        }

        public static void SetMeterValue(MeterEntry entry, double raw, double peak = double.NaN,
            bool overload = false, SignalFormat format = SignalFormat.Ppm)
        {
            SetMeterValue(entry.MeterNum, entry.MeterType, raw, peak, overload, format);
        }

        private static Slot Get(int meterNum, int meterType)
        {
            lock (s_slots)
            {
                return s_slots.TryGetValue((meterNum, meterType), out Slot slot) ? slot : new Slot();
            }
        }

        public static double GetRawMeterValueByIndex(int index, int meterType)
        {
            return Get(index, meterType).Raw;
        }

        public static double GetRawMeterValue(MeterEntry entry)
        {
            // No entry reads no data.
            return entry == null ? double.NaN : Get(entry.MeterNum, entry.MeterType).Raw;
        }

        public static double[] GetRawAndPeakMeterValue(MeterEntry entry)
        {
            Slot slot = Get(entry.MeterNum, entry.MeterType);
            return new[] { slot.Raw, slot.Peak };
        }

        public static bool GetMeterOverload(MeterEntry entry)
        {
            return Get(entry.MeterNum, entry.MeterType).Overload;
        }

        public static SignalFormat GetSignalFormat(MeterEntry entry)
        {
            return Get(entry.MeterNum, entry.MeterType).Format;
        }
    }
}
