// Stand-in for the maker's DisplayUtils library: magnitude (dB) and phase (degrees) of several EQ sections over a log frequency grid, from biquad formulas.
using System;
using System.Linq;
using System.Numerics;

namespace PRIRORA.DisplayUtils
{
    public partial class EQMultiGraphCalc
    {
        const double SampleRate = 48000, MinHz = 20, MaxHz = 20000;

        readonly double[] m_freqs;
        readonly double[][] m_magnitude;
        readonly double[][] m_phase;
        readonly bool[] m_changed;

        public EQMultiGraphCalc(int numFunctions, int numPoints = 128)
        {
            NumFunctions = numFunctions;
            m_freqs = Enumerable.Range(0, numPoints).Select(i => MinHz * Math.Pow(MaxHz / MinHz, i / (double)(numPoints - 1))).ToArray();
            m_magnitude = Enumerable.Range(0, numFunctions).Select(_ => new double[numPoints]).ToArray();
            m_phase = Enumerable.Range(0, numFunctions).Select(_ => new double[numPoints]).ToArray();
            m_changed = new bool[numFunctions];
        }

        public int NumFunctions { get; }

        public event EventHandler<GraphUpdateEventArgs> GraphChanged;

        public void Update(int function, EQGraphParams graphParams)
        {
            double previous = 0;
            for (int i = 0; i < m_freqs.Length; i++)
            {
                // A section that is out, or has no frequency or Q yet, is flat.
                bool flat = graphParams == null || !graphParams.In || graphParams.Frequency <= 0 || graphParams.Q <= 0;
                Complex h = flat ? Complex.One : Response(graphParams, m_freqs[i]);
                m_magnitude[function][i] = 20 * Math.Log10(h.Magnitude);
                double phase = h.Phase * 180 / Math.PI;
                // Unwrap along the grid so an all-pass curve runs on past -180 degrees.
                if (i > 0)
                    phase -= 360 * Math.Round((phase - previous) / 360);
                m_phase[function][i] = previous = phase;
            }
            m_changed[function] = true;
            GraphChanged?.Invoke(this, new GraphUpdateEventArgs());
        }

        public double[] GetSinglePlotValueArray(int function, out bool forceRedraw, EQGraphPlotType plotType)
        {
            forceRedraw = m_changed[function];
            m_changed[function] = false;
            return (double[])Curves(plotType)[function].Clone();
        }

        public double[] GetPlotValueArray(bool fill, EQGraphPlotType plotType)
        {
            double[][] curves = Curves(plotType);
            return Enumerable.Range(0, m_freqs.Length).Select(i => curves.Sum(c => c[i])).ToArray();
        }

        double[][] Curves(EQGraphPlotType plotType) => plotType == EQGraphPlotType.Phase ? m_phase : m_magnitude;

        static Complex Response(EQGraphParams p, double hz)
        {
            Complex z1 = Complex.FromPolarCoordinates(1, -2 * Math.PI * hz / SampleRate);
            double w0 = 2 * Math.PI * p.Frequency / SampleRate, cos = Math.Cos(w0);
            double alpha = Math.Sin(w0) / (2 * p.Q), a = Math.Pow(10, p.Gain / 40);
            if (p.FilterType == EQFilterType.AllPass && p.Order == 1)
            {
                double t = Math.Tan(w0 / 2), c = (t - 1) / (t + 1);
                return (c + z1) / (1 + c * z1);
            }
            double b0, b1, b2, a0, a1, a2;
            switch (p.FilterType)
            {
                case EQFilterType.HighPass:
                    b0 = (1 + cos) / 2; b1 = -(1 + cos); b2 = b0; a0 = 1 + alpha; a1 = -2 * cos; a2 = 1 - alpha; break;
                case EQFilterType.LowPass:
                    b0 = (1 - cos) / 2; b1 = 1 - cos; b2 = b0; a0 = 1 + alpha; a1 = -2 * cos; a2 = 1 - alpha; break;
                case EQFilterType.Notch:
                    b0 = 1; b1 = -2 * cos; b2 = 1; a0 = 1 + alpha; a1 = -2 * cos; a2 = 1 - alpha; break;
                case EQFilterType.AllPass:
                    b0 = 1 - alpha; b1 = -2 * cos; b2 = 1 + alpha; a0 = 1 + alpha; a1 = -2 * cos; a2 = 1 - alpha; break;
                case EQFilterType.LowShelf:
                case EQFilterType.HighShelf:
                {
                    double s = p.FilterType == EQFilterType.LowShelf ? 1 : -1, sq = 2 * Math.Sqrt(a) * alpha;
                    b0 = a * ((a + 1) - s * (a - 1) * cos + sq);
                    b1 = 2 * s * a * ((a - 1) - s * (a + 1) * cos);
                    b2 = a * ((a + 1) - s * (a - 1) * cos - sq);
                    a0 = (a + 1) + s * (a - 1) * cos + sq;
                    a1 = -2 * s * ((a - 1) + s * (a + 1) * cos);
                    a2 = (a + 1) + s * (a - 1) * cos - sq;
                    break;
                }
                default:
                    b0 = 1 + alpha * a; b1 = -2 * cos; b2 = 1 - alpha * a; a0 = 1 + alpha / a; a1 = -2 * cos; a2 = 1 - alpha / a; break;
            }
            return (b0 + b1 * z1 + b2 * z1 * z1) / (a0 + a1 * z1 + a2 * z1 * z1);
        }
    }
}
