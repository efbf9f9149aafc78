// Stand-in for the maker's DisplayUtils library: the effects-rack EQ graph calculator. Each function is one
// filter (RBJ biquad magnitude over a log-frequency grid, 20 Hz to 20 kHz); plot values run 0 (+24 dB) to 1 (-24 dB).
using System;
using System.Linq;
using System.Numerics;

namespace PRIRORA.DisplayUtils
{
    public partial class FxEqGraphCalc
    {
        const int NumPoints = 61;
        const double RangeDb = 24, SampleRate = 96000;

        readonly FxEqParams[] m_params;
        readonly Func<int, FxEqParams> m_liveParams;

        public FxEqGraphCalc(int numFunctions, Func<int, FxEqParams> liveParams = null)
        {
            m_params = new FxEqParams[numFunctions];
            m_liveParams = liveParams;
        }

        public event EventHandler<GraphUpdateEventArgs> GraphChanged;

        public int NumFunctions => m_params.Length;

        public FxEqParams GetParams(int fn) => m_liveParams != null ? m_liveParams(fn) : m_params[fn];

        public void Update(int fn, FxEqParams p)
        {
            m_params[fn] = p;
            GraphChanged?.Invoke(this, new GraphUpdateEventArgs());
        }

        static double GridFrequency(int i) => 20 * Math.Pow(1000, i / (double)(NumPoints - 1));

        public double[] GetSinglePlotValueArray(int fn, out bool ok, EQGraphPlotType plotType)
        {
            FxEqParams p = GetParams(fn);
            ok = p != null;
            return Enumerable.Range(0, NumPoints).Select(i => ToPlot(MagnitudeDb(p, GridFrequency(i)))).ToArray();
        }

        public double[] GetPlotValueArray(bool fill, EQGraphPlotType plotType)
        {
            double[] line = Enumerable.Range(0, NumPoints)
                .Select(i => ToPlot(Enumerable.Range(0, NumFunctions).Sum(fn => MagnitudeDb(GetParams(fn), GridFrequency(i)))))
                .ToArray();
            // The fill is the line closed down to the 0 dB axis at both ends.
            return fill ? new[] { ToPlot(0) }.Concat(line).Concat(new[] { ToPlot(0) }).ToArray() : line;
        }

        static double ToPlot(double db) => Math.Max(0, Math.Min(1, 0.5 - db / (2 * RangeDb)));

        static double MagnitudeDb(FxEqParams p, double f)
        {
            if (p == null)
                return 0;
            double w0 = 2 * Math.PI * p.Frequency / SampleRate, cos = Math.Cos(w0);
            double alpha = Math.Sin(w0) / (2 * p.Q), a = Math.Pow(10, p.GainDb / 40), s = 2 * Math.Sqrt(a) * alpha;
            double[] b, d;
            switch (p.Type)
            {
                case FxEqFilterType.LowShelf:
                    b = new[] { a * (a + 1 - (a - 1) * cos + s), 2 * a * (a - 1 - (a + 1) * cos), a * (a + 1 - (a - 1) * cos - s) };
                    d = new[] { a + 1 + (a - 1) * cos + s, -2 * (a - 1 + (a + 1) * cos), a + 1 + (a - 1) * cos - s };
                    break;
                case FxEqFilterType.HighShelf:
                    b = new[] { a * (a + 1 + (a - 1) * cos + s), -2 * a * (a - 1 + (a + 1) * cos), a * (a + 1 + (a - 1) * cos - s) };
                    d = new[] { a + 1 - (a - 1) * cos + s, 2 * (a - 1 - (a + 1) * cos), a + 1 - (a - 1) * cos - s };
                    break;
                case FxEqFilterType.HighPass:
                    b = new[] { (1 + cos) / 2, -(1 + cos), (1 + cos) / 2 };
                    d = new[] { 1 + alpha, -2 * cos, 1 - alpha };
                    break;
                case FxEqFilterType.LowPass:
                    b = new[] { (1 - cos) / 2, 1 - cos, (1 - cos) / 2 };
                    d = new[] { 1 + alpha, -2 * cos, 1 - alpha };
                    break;
                default:
                    b = new[] { 1 + alpha * a, -2 * cos, 1 - alpha * a };
                    d = new[] { 1 + alpha / a, -2 * cos, 1 - alpha / a };
                    break;
            }
            Complex z = Complex.FromPolarCoordinates(1, -2 * Math.PI * f / SampleRate);
            return 20 * Math.Log10((b[0] + b[1] * z + b[2] * z * z).Magnitude / (d[0] + d[1] * z + d[2] * z * z).Magnitude);
        }
    }
}
