// Stand-in for the maker's Effects library: draws the analyser history into a spectrogram, one row per
// finished data series, for the chosen display (left source, right source, or right minus left).
using System;
using System.Collections.Generic;
using System.Linq;

namespace PRIRORA.Effects.ViewModels.Tools
{
    public partial class SpectrogramPlotter
    {
        readonly IPlotsSpectrogram m_target;
        FftAnalyserDisplay m_display;
        List<double[][]> m_history;

        public SpectrogramPlotter(IPlotsSpectrogram target)
        {
            m_target = target;
        }

        public void SetDisplay(FftAnalyserDisplay display)
        {
            if (display == m_display)
                return;
            m_display = display;
            Restore();
        }

        public void SetHistory(List<double[][]> history)
        {
            m_history = history;
            Restore();
        }

        public void SetTimeResolution(TimeSpan timePerRow)
        {
        }

        public void FinaliseCurrentSeries()
        {
            if (m_history != null && m_history.Count > 0 && m_target.IsAbleToPlot())
                m_target.DrawRows(1, Row(m_history[m_history.Count - 1]), false);
        }

        // A new display or history clears the plot and redraws the rows still held.
        void Restore()
        {
            m_target.ClearPlot();
            if (m_history == null || !m_target.IsAbleToPlot())
                return;
            foreach (double[][] frame in m_history)
                m_target.DrawRows(1, Row(frame), true);
        }

        double[] Row(double[][] frame)
        {
            switch (m_display)
            {
                case FftAnalyserDisplay.Right:
                    return frame[frame.Length - 1];
                case FftAnalyserDisplay.Difference:
                    return frame[frame.Length - 1].Select((db, i) => db - frame[0][i]).ToArray();
                default:
                    return frame[0];
            }
        }
    }
}
