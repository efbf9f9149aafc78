// Stand-in for the maker's DisplayUtils library: the all-pass filter's phase (degrees, unwrapped) over a log frequency grid, first or second order.
using System;
using System.Linq;
using System.Numerics;

namespace PRIRORA.DisplayUtils
{
    public partial class AllPassGraphCalc
    {
        const int NumPoints = 61;
        const double SampleRate = 96000;

        double[] m_phase = new double[NumPoints];

        public event EventHandler<GraphUpdateEventArgs> GraphChanged;

        public void SetValues(double frequency, double q, bool secondOrder, bool isIn)
        {
            double previous = 0;
            m_phase = Enumerable.Range(0, NumPoints).Select(i =>
            {
                double hz = 20 * Math.Pow(1000, i / (double)(NumPoints - 1));
                // Out, or without a frequency (or Q) yet, the filter passes everything unchanged.
                Complex h = !isIn || frequency <= 0 || (secondOrder && q <= 0) ? Complex.One : Response(frequency, q, secondOrder, hz);
                double phase = h.Phase * 180 / Math.PI;
                phase -= 360 * Math.Round((phase - previous) / 360);
                return previous = phase;
            }).ToArray();
            GraphChanged?.Invoke(this, new GraphUpdateEventArgs());
        }

        // The magnitude of an all-pass is flat (0 dB).
        public double[] GetPlotValueArray(bool fill, EQGraphPlotType plotType)
        {
            return plotType == EQGraphPlotType.Phase ? (double[])m_phase.Clone() : new double[NumPoints];
        }

        static Complex Response(double frequency, double q, bool secondOrder, double hz)
        {
            Complex z1 = Complex.FromPolarCoordinates(1, -2 * Math.PI * hz / SampleRate);
            double w0 = 2 * Math.PI * frequency / SampleRate;
            if (!secondOrder)
            {
                double t = Math.Tan(w0 / 2), c = (t - 1) / (t + 1);
                return (c + z1) / (1 + c * z1);
            }
            double alpha = Math.Sin(w0) / (2 * q), cos = Math.Cos(w0);
            return (1 - alpha - 2 * cos * z1 + (1 + alpha) * z1 * z1) / (1 + alpha - 2 * cos * z1 + (1 - alpha) * z1 * z1);
        }
    }
}
