// Stand-in for the maker's DisplayUtils library: the gate/expander (or ducker) static transfer curve (output dB over an input dB sweep).
using System;

namespace PRIRORA.DisplayUtils
{
    public partial class GateDynGraphCalc
    {
        readonly int m_width;
        double m_range, m_slope = 1, m_threshold, m_knee;
        bool m_duck;

        public GateDynGraphCalc(int width = 332, int height = 80)
        {
            m_width = width;
        }

        public event EventHandler GraphChanged;

        public void SetValues(double? range, double? slope, double? threshold, double? knee, bool? duck)
        {
            m_range = range ?? m_range;
            m_slope = slope ?? m_slope;
            m_threshold = threshold ?? m_threshold;
            m_knee = knee ?? m_knee;
            m_duck = duck ?? m_duck;
            GraphChanged?.Invoke(this, EventArgs.Empty);
        }

        public double[] GetPlotValueArray()
        {
            var points = new double[m_width];
            for (int i = 0; i < m_width; i++)
            {
                double x = CompDynGraphCalc.InputDb(i, m_width);
                double under = x - m_threshold;
                double gain;
                if (m_duck)
                    // The ducker takes off the range above the threshold, blended across the knee.
                    gain = m_range * Math.Clamp(m_knee > 0 ? under / m_knee + 0.5 : (under >= 0 ? 1 : 0), 0, 1);
                else if (2 * under > m_knee)
                    gain = 0;
                else if (m_knee > 0 && 2 * Math.Abs(under) <= m_knee)
                    gain = -(m_slope - 1) * Math.Pow(under - m_knee / 2, 2) / (2 * m_knee);
                else
                    gain = (m_slope - 1) * under;
                points[i] = x + Math.Max(gain, m_range);
            }
            return points;
        }
    }
}
