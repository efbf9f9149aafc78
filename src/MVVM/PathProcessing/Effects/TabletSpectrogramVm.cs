/*
 * Turns FFT analyser output into spectrogram image data for a tablet view. The view model creates
 * a SpectrogramPlotter that calls back into it through IPlotsSpectrogram. Analyser events keep the
 * plotter's history, series boundaries and display mode up to date. The plotter sends rows of dB
 * values to DrawRows, which maps them through the current HeatMap into RGB bytes in RowValues.
 * KeyValues holds a colour key strip for the same heat map, and ColWidths gives the normalised
 * width of each visible frequency slot. GraphHeight sets how many rows, and therefore what time
 * resolution, the plotter uses.
 */
namespace PRIRORA.LiveTabletBridge.MVVM.PathProcessing.Effects
{
    using System;
    using PRIRORA.UIFramework;
    using PRIRORA.Effects.ViewModels.Tools;
    using UtilsLib;

    public class TabletSpectrogramVm : ViewModel, IPlotsSpectrogram
    {
        private readonly TabletFftAnalyserViewModel m_fftAnalyserVm;
        private readonly SpectrogramPlotter m_plotter;
        private HeatMap m_heatMap;
        private FftAnalyserDisplay m_display;

        /// <summary>
        /// The handlers are wired before the first UpdatePlotterHistory and UpdateHeatMap calls, so
        /// m_heatMap is set before any key or row colours are computed.
        /// </summary>
        public TabletSpectrogramVm(TabletFftAnalyserViewModel fftAnalyserVm)
        {
            PriroraAssert.Assert(fftAnalyserVm != null);
            this.m_fftAnalyserVm = fftAnalyserVm;

            this.m_plotter = new SpectrogramPlotter(this);
            this.m_plotter.SetDisplay(this.m_display);

            if (this.m_fftAnalyserVm != null)
            {
                this.m_fftAnalyserVm.CurrentDataSeriesFinished += this.m_plotter.FinaliseCurrentSeries;
                this.m_fftAnalyserVm.HistoryChanged += this.UpdatePlotterHistory;
                this.m_fftAnalyserVm.Difference.BoolLedStateChanged += this.UpdateDisplayMode;
            }

            this.UpdatePlotterHistory();
            this.UpdateHeatMap();

            this.ConfigureUpdateRate();
            // The null arguments only satisfy the event handler signature; the handler uses
            // neither.
            this.UpdateDisplayMode(null, null);
        }


        private bool m_plotsRightSource;
        /// <summary>
        /// This setter has no equality guard, so every assignment raises PropertyChanged and
        /// re-evaluates the display mode.
        /// </summary>
        public bool PlotsRightSource
        {
            get { return this.m_plotsRightSource; }
            set
            {
                this.m_plotsRightSource = value;
                this.OnPropertyChanged("PlotsRightSource");

                this.UpdateDisplayMode(null, null);
            }
        }

        /// <summary>
        /// Indexed by absolute slot number, not by position among the visible slots, so only
        /// entries from FirstVisibleSlot to LastVisibleSlot are written.
        /// </summary>
        private double[] m_normColWidths = new double[320];

        public double[] ColWidths
        {
            get { return this.m_normColWidths; }
            private set
            {
                this.m_normColWidths = value;
                this.OnPropertyChanged("ColWidths");
            }
        }

        private byte[] m_rowValues;
        public byte[] RowValues
        {
            get { return this.m_rowValues; }
            private set
            {
                this.m_rowValues = value;
                this.OnPropertyChanged("RowValues");
            }
        }

        private byte[] m_keyValues;
        public byte[] KeyValues
        {
            get { return this.m_keyValues; }
            private set
            {
                this.m_keyValues = value;
                this.OnPropertyChanged("KeyValues");
            }
        }

        private int m_graphHeight;
        /// <summary>
        /// Changing the height reconfigures the row count and time resolution before
        /// PropertyChanged is raised.
        /// </summary>
        public int GraphHeight
        {
            get { return this.m_graphHeight; }
            set
            {
                this.m_graphHeight = value;

                this.ConfigureUpdateRate();
                this.OnPropertyChanged("GraphHeight");
            }
        }

        private bool m_toggleClearPlot;
        /// <summary>
        /// Only the flips matter: ClearPlot inverts this value so that each call produces a change
        /// a bound view can react to.
        /// </summary>
        public bool ToggleClearPlot
        {
            get { return this.m_toggleClearPlot; }
            set
            {
                this.m_toggleClearPlot = value;
                this.OnPropertyChanged("ToggleClearPlot");
            }
        }

        private double m_minDbs;
        public double MinDbs
        {
            get { return this.m_minDbs; }
            set
            {
                this.m_minDbs = value;
                this.OnPropertyChanged("MinDbs");
            }
        }

        private double m_maxDbs;
        public double MaxDbs
        {
            get { return this.m_maxDbs; }
            set
            {
                this.m_maxDbs = value;
                this.OnPropertyChanged("MaxDbs");
            }
        }

        private void UpdatePlotterHistory()
        {
            this.m_plotter.SetHistory(this.m_fftAnalyserVm?.History);
        }

        private const int NumPixelsPerRow = 1;

        private int m_numRows;

        /// <summary> Configures the expected values in the plot. </summary>
        private void ConfigureUpdateRate()
        {
            // With one pixel per row, a 200-pixel graph gives 200 rows. Each row then covers
            // HistoryLength divided by 200, and a height of 0 divides by 1 instead of 0.
            int numRows = this.GraphHeight / NumPixelsPerRow;
            if (this.m_numRows != numRows)
            {
                this.m_numRows = numRows;
                // The key strip is rebuilt here because its length follows GraphHeight.
                this.UpdateKeyValues();

                this.m_plotter.SetTimeResolution(TimeSpan.FromTicks(FftAnalyserViewModel.HistoryLength.Ticks / (this.m_numRows == 0 ? 1 : this.m_numRows)));
            }
        }

        public void UpdateColumnWidths()
        {
            // Column borders lie halfway between neighbouring slot positions, and the last column
            // takes whatever is left up to 1. For example, slot x values 0.1, 0.4 and 0.9 give
            // widths 0.25, 0.4 and 0.35, which add up to 1.
            double prevXPlotValue = 0.0;
            double x1 = this.m_fftAnalyserVm.GetXPlotValue(this.m_fftAnalyserVm.FirstVisibleSlot, 1d);
            for (int i = this.m_fftAnalyserVm.FirstVisibleSlot; i <= this.m_fftAnalyserVm.LastVisibleSlot; i++)
            {
                double width;
                if (i < this.m_fftAnalyserVm.LastVisibleSlot)
                {
                    double x2 = this.m_fftAnalyserVm.GetXPlotValue(i + 1, 1d);
                    width = 0.5 * (x2 + x1) - prevXPlotValue;
                    x1 = x2;
                    prevXPlotValue += width;
                }
                else
                {
                    width = 1 - prevXPlotValue;
                }

                this.ColWidths[i] = width;
            }
        }

        private void UpdateDisplayMode(object o, EventArgs e)
        {
            // Difference mode takes priority; only when it is off does PlotsRightSource choose
            // between right and left.
            FftAnalyserDisplay newDisplayMode = this.m_fftAnalyserVm.PlotSourceDifference
                ? FftAnalyserDisplay.Difference
                : (this.PlotsRightSource ? FftAnalyserDisplay.Right : FftAnalyserDisplay.Left);

            // The heat map and the plotter change only when the mode actually changes, so repeated
            // LED events cost nothing.
            if (this.m_display != newDisplayMode)
            {
                this.m_display = newDisplayMode;
                this.UpdateHeatMap();
                this.m_plotter.SetDisplay(newDisplayMode);
            }
        }

        private void UpdateHeatMap()
        {
            // MinDbs and MaxDbs are copied from the new heat map so the view's dB scale matches
            // the colours.
            this.m_heatMap = FftAnalyserViewModel.GetHeatMap(this.m_display);
            this.MinDbs = this.m_heatMap.MinValue;
            this.MaxDbs = this.m_heatMap.MaxValue;
            this.UpdateKeyValues();
        }

        private void UpdateKeyValues()
        {
            var min = this.m_heatMap.MinValue;
            double heatMapRange = this.m_heatMap.MaxValue - this.m_heatMap.MinValue;
            // There is one step per pixel of height. For example, min -100, max 0 and height 100
            // give step 1, so the colours run from -100 to -1 and the maximum itself is never
            // sampled. A height of 0 gives an empty array.
            double step = heatMapRange / this.GraphHeight;

            // Three bytes per row, in R, G, B order, which is the same layout as RowValues.
            byte[] keyValues = new byte[this.GraphHeight * 3];
            for (int i = 0; i < this.GraphHeight; i++)
            {
                var colour = this.m_heatMap.GetColour(min);
                keyValues[i * 3] = colour.R;
                keyValues[i * 3 + 1] = colour.G;
                keyValues[i * 3 + 2] = colour.B;
                min += step;
            }

            this.KeyValues = keyValues;
        }

        public void DrawRows(int numRows, Double[] dbVals, bool restoring)
        {
            // Every pass builds its row from the same dbVals and assigns RowValues, so a listener
            // receives numRows change notifications with identical data.
            for (int j = 0; j < numRows; j++)
            {
                // LastVisibleSlot itself is included, as in UpdateColumnWidths, so a row has one
                // pixel per width.
                byte[] rowVals = new byte[(this.m_fftAnalyserVm.LastVisibleSlot - this.m_fftAnalyserVm.FirstVisibleSlot + 1) * 3];
                for (int i = 0; i <= this.m_fftAnalyserVm.LastVisibleSlot - this.m_fftAnalyserVm.FirstVisibleSlot; i++)
                {
                    // dbVals is indexed by absolute slot, so it must hold entries up to
                    // LastVisibleSlot.
                    var colour = this.m_heatMap.GetColour(dbVals[this.m_fftAnalyserVm.FirstVisibleSlot + i]);
                    rowVals[i * 3] = colour.R;
                    rowVals[i * 3 + 1] = colour.G;
                    rowVals[i * 3 + 2] = colour.B;
                }

                this.RowValues = rowVals;
            }
        }

        public void ClearPlot()
        {
            this.ToggleClearPlot = !this.ToggleClearPlot;
        }

        public bool IsAbleToPlot()
        {
            // This reduces to: plotting is allowed unless both difference mode and the right
            // source are selected, and it also requires the SpecgramMode LED to be on.
            return ((this.m_fftAnalyserVm.PlotSourceDifference && !this.PlotsRightSource) || !this.m_fftAnalyserVm.PlotSourceDifference) && this.m_fftAnalyserVm.SpecgramMode.BoolLedState;
        }
    }
}
