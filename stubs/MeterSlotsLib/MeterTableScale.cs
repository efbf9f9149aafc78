// Stand-in for the maker's MeterSlotsLib library: the dB range of each meter scale and the fill
// (0 to 1) of a dB level over that range.
using System;
using System.Globalization;

namespace PRIRORA.MeterSlotsLib
{
    public static partial class MeterTableScale
    {
        public static double MaxScaleVal(MeterDisplayType type)
        {
            switch (type)
            {
                case MeterDisplayType.FaderMeter:
                case MeterDisplayType.ReturnMeter:
                case MeterDisplayType.TrimMeter:
                    return 18;
                case MeterDisplayType.CompressionMeter19dBBipolar:
                    return 19;
                case MeterDisplayType.SplMeter:
                    return 130;
                default:
                    return 0;
            }
        }

        public static double MinScaleVal(MeterDisplayType type)
        {
            switch (type)
            {
                case MeterDisplayType.TrimMeter:
                    return -18;
                case MeterDisplayType.CompressionMeter19dBBipolar:
                    return -19;
                case MeterDisplayType.GainGrLowToHigh:
                case MeterDisplayType.Attenuation30DbDownwardBarGraphType:
                case MeterDisplayType.SingleChannelGainReductionSignalMonitor:
                case MeterDisplayType.MultiBandDynamics:
                    return -30;
                case MeterDisplayType.SplMeter:
                    return 30;
                default:
                    return -60;
            }
        }

        public static double GetMeterFill(double dB, MeterDisplayType type)
        {
            double min = MinScaleVal(type);
            double max = MaxScaleVal(type);
            return Math.Max(0, Math.Min(1, (dB - min) / (max - min)));
        }

        public static string DeltaScalesAsString(MeterDisplayType type)
        {
            return (MaxScaleVal(type) - MinScaleVal(type)).ToString(CultureInfo.InvariantCulture);
        }

        public static string ChangePointsAsString(MeterDisplayType type)
        {
            return MinScaleVal(type).ToString(CultureInfo.InvariantCulture) + "," + MaxScaleVal(type).ToString(CultureInfo.InvariantCulture);
        }

        public static string ScaleValuesAndLevelsAsString(MeterDisplayType type)
        {
            return MinScaleVal(type).ToString(CultureInfo.InvariantCulture) + ":0," + MaxScaleVal(type).ToString(CultureInfo.InvariantCulture) + ":1";
        }
    }
}
