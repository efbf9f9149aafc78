// Stand-in for the maker's Effects library: a linear colour scale over a dB range, blue at the minimum to red at the maximum.
using System;

namespace PRIRORA.Effects.ViewModels.Tools
{
    public partial class HeatMap
    {
        public HeatMap(double minValue, double maxValue)
        {
            MinValue = minValue;
            MaxValue = maxValue;
        }

        public double MinValue { get; }
        public double MaxValue { get; }

        public HeatMapColour GetColour(double value)
        {
            double t = Math.Max(0, Math.Min(1, (value - MinValue) / (MaxValue - MinValue)));
            return new HeatMapColour { R = (byte)Math.Round(255 * t), G = 0, B = (byte)Math.Round(255 * (1 - t)) };
        }
    }
}
