// Stand-in for the maker's DisplayUtils library: the compressor's static transfer curve (output dB over an input dB sweep).
using System;

namespace PRIRORA.DisplayUtils
{
    public partial class CompDynGraphCalc
    {
        const double MinInputDb = -60, MaxInputDb = 0;

        readonly int m_width;
        double m_ratio = 1, m_makeup, m_threshold, m_knee;

        public CompDynGraphCalc(int width = 332, int height = 80)
        {
            m_width = width;
        }

        public event EventHandler GraphChanged;

        public void SetValues(double? ratio, double? makeup, double? threshold, double? knee)
        {
            m_ratio = ratio ?? m_ratio;
            m_makeup = makeup ?? m_makeup;
            m_threshold = threshold ?? m_threshold;
            m_knee = knee ?? m_knee;
            GraphChanged?.Invoke(this, EventArgs.Empty);
        }

        public double[] GetPlotValueArray()
        {
            var points = new double[m_width];
            for (int i = 0; i < m_width; i++)
            {
                double x = InputDb(i, m_width);
                double over = x - m_threshold;
                double y;
                if (2 * over < -m_knee)
                    y = x;
                else if (m_knee > 0 && 2 * Math.Abs(over) <= m_knee)
                    y = x + (1 / m_ratio - 1) * Math.Pow(over + m_knee / 2, 2) / (2 * m_knee);
                else
                    y = m_threshold + over / m_ratio;
                points[i] = y + m_makeup;
            }
            return points;
        }

        internal static double InputDb(int i, int width)
            => MinInputDb + (MaxInputDb - MinInputDb) * i / Math.Max(1, width - 1);
    }
}
