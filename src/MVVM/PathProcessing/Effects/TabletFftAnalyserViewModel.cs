/*
 * Prepares a 320-slot spectrum analyser for the tablet as normalised coordinates. When the slot
 * frequencies change, each slot's frequency is mapped onto a log X axis from 20 Hz to 20 kHz, and
 * the visible slot range is found. UpdatePlotValues then turns raw meter values into normalised Y
 * values, either one curve per source (up to two) or a single difference curve, and records a
 * maximum point and a user point. UpdatePlotValues reads XValues and SlotFreqs, so a slot
 * frequency update must have happened first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PRIRORA.Effects.ViewModels.Tools;
using PRIRORA.MeterSlotsLib;
using PRIRORA.NetworkTypes;
namespace PRIRORA.LiveTabletBridge.MVVM.PathProcessing.Effects
{
    public class TabletFftAnalyserViewModel : FftAnalyserViewModel
    {
        #region private vars

        /// <summary>
        /// Log10 of 20 is about 1.301 and log10 of 20000 is about 4.301, so the X axis spans
        /// exactly three decades.
        /// </summary>
        private const double XAxisMinFreq = 20.0;
        private const double XAxisMaxFreq = 20000;
        /// <summary>
        /// Slot frequency lists of any other length are ignored by the X mapping.
        /// </summary>
        private const int CompleteSlotsLength = 320;
        /// <summary>
        /// Each instance's own X mapping, rebuilt in the constructor and on slot changes.
        /// </summary>
        private List<double> m_xVals;
        /// <summary>
        /// Set to the first and last slots whose normalised X lies within 0 to 1; UpdatePlotValues
        /// starts its maximum search at the first of these.
        /// </summary>
        private int m_firstVisibleSlot;

        private int m_lastVisibleSlot;
        /// <summary>
        /// A dB value maps to 1 - (dB - min) / range, so 0 is the top of the graph and 1 the
        /// bottom.
        /// </summary>
        private double m_yAxisMinDb;
        private double m_yAxisRangeDb;
        

        private const int MaxPlots = 2;
        /// <summary>
        /// Each Y array holds one normalised value per slot, index for index with XValues.
        /// </summary>
        private double[] m_xValues;
        private double[] m_leftYValues;
        private double[] m_rightYValues;
        /// <summary>
        /// After UpdatePlotValues, each point takes four values: normalised X, normalised Y,
        /// frequency, and dB.
        /// </summary>
        private double[] m_maxPoint;
        private double[] m_userPoint;
        #endregion
        #region Constructor

        public TabletFftAnalyserViewModel() : base(true, true)
        {
            // All zeros until the first slot frequency update; XValues stays null until then.
            m_xVals = Enumerable.Repeat(0.0, CompleteSlotsLength).ToList();

            RightSpectrogramVm = new TabletSpectrogramVm(this) {PlotsRightSource = true};
            LeftSpectrogramVm = new TabletSpectrogramVm(this) {PlotsRightSource = false};
            PlotSourceDifference = false;

            LeftYValues = new double[CompleteSlotsLength];
            RightYValues = new double[CompleteSlotsLength];

            // Two-element placeholders that UpdatePlotValues replaces with four- or eight-element
            // arrays.
            MaxPoint = new double[2];
            UserPoint = new double[2];
		}
        #endregion

        #region Properties
        public int FirstVisibleSlot
        {
            get { return m_firstVisibleSlot; }
            private set
            {
                m_firstVisibleSlot = value;
                OnPropertyChanged("FirstVisibleSlot");
            }
        }
       
        public int LastVisibleSlot
        {
            get { return m_lastVisibleSlot; }
            private set
            {
                m_lastVisibleSlot = value;
                OnPropertyChanged("LastVisibleSlot");
            }
        }


        public TabletSpectrogramVm LeftSpectrogramVm { get; private set; }


        public TabletSpectrogramVm RightSpectrogramVm { get; private set; }

        public double[] XValues
        {
            get { return m_xValues; }
            private set
            {
                m_xValues = value;
                OnPropertyChanged("XValues");
            }
        }

        public double[] LeftYValues
        {
            get { return m_leftYValues; }
            private set
            {
                m_leftYValues = value;
                OnPropertyChanged("LeftYValues");
            }
        }

        public double[] RightYValues
        {
            get { return m_rightYValues; }
            private set
            {
                m_rightYValues = value;
                OnPropertyChanged("RightYValues");
            }
        }
        public double[] MaxPoint
        {
            get { return m_maxPoint; }
            private set
            {
                m_maxPoint = value;
                OnPropertyChanged("MaxPoint");
            }
        }

        public double[] UserPoint
        {
            get { return m_userPoint; }
            private set
            {
                m_userPoint = value;
                OnPropertyChanged("UserPoint");
            }
        }
        #endregion

        #region protected function override
        protected override void OnSlotFreqsControlDisplayChanged(object sender, ValueEventArgs args)
        {
            base.OnSlotFreqsControlDisplayChanged(sender, args);
            // With a missing or wrong-sized list, the previous mapping and visible range stay as
            // they were.
            if (SlotFreqs == null || SlotFreqs.Count != CompleteSlotsLength)
            {
                return;
            }

            double xAxisMinLog = Math.Log10(XAxisMinFreq);
            double xAxisMaxLog = Math.Log10(XAxisMaxFreq);

            m_xVals.Clear();
            // Example: 200 Hz gives (2.301 - 1.301) / 3 = 0.333 and 2 kHz gives 0.667. A 0 Hz slot
            // maps to log 0, about -0.434, which is left of the axis.
            for (int i = 0; i < CompleteSlotsLength; i++)
            {
                // Map Frequency to equivalent log space X co-ordinate
                double xValInLog = SlotFreqs[i].Equals(0.0) ? 0.0 : Math.Log10(SlotFreqs[i]);

                // Then normalize the result to between 0 and 1.0
                double xScaledVal = (xValInLog - xAxisMinLog) / (xAxisMaxLog - xAxisMinLog);
                m_xVals.Add(xScaledVal);
            }

            // FindIndex returns -1 if no slot qualifies.
            FirstVisibleSlot = m_xVals.FindIndex(x => { return x >= 0.0; });     //From the lower end bin #0 being greater than the X axis minimum,finding out which bin is doing so (normalised)
            LastVisibleSlot = m_xVals.FindLastIndex(x => { return x <= 1.0; });  //	From the upper end bin #319 being smaller than the X axis maximum,finding out which bin is doing so (normalised)

            // ToArray makes a separate array, so clearing m_xVals on the next update does not
            // change the published XValues.
            XValues = m_xVals.ToArray();
            // The spectrograms are refreshed only after both m_xVals and XValues hold the new
            // mapping.
            RightSpectrogramVm.UpdateColumnWidths();
            LeftSpectrogramVm.UpdateColumnWidths();
        }
        #endregion

        #region Public Methods
        public void UpdatePlotValues()
        {
            // Without sources there is nothing to plot, and the previous values stay.
            if (Graph.SourceInfoList == null)
            {
                return;
            }

            int itemArrayStride = 4;
            double[] maxPoint = new double[itemArrayStride];
            double[] userPoint;
            // we open up the window to the maximum of both graphs.  
            double largestPositiveOrNegativeDbInCompleteArrays = double.NegativeInfinity;
            // Difference mode widens the scale to -60 to +60 dB, so 0 dB sits at 0.5, and its
            // maximum starts at 0 and compares magnitudes. Normal mode shows -60 to 0 dB, so 0 dB
            // is the top and -30 dB is 0.5.
            if (Difference.BoolLedState)
            {
                m_yAxisMinDb = -60.0;
                m_yAxisRangeDb = 120.0;
                largestPositiveOrNegativeDbInCompleteArrays = 0.0;
            }
            else
            {
                m_yAxisMinDb = -60.0;
                m_yAxisRangeDb = 60.0;
            }

            // If no slot beats the starting value, the maximum point falls on the first visible
            // slot.
            int indexOfLargestPositiveOrNegativeDbValue = m_firstVisibleSlot;

            // Difference mode reads the first two sources, so it needs at least two.
            if (Difference.BoolLedState)
            {
                double largestPositiveOrNegativeDbInUserSlot = 0.0;

                userPoint = new double[itemArrayStride];

                MeterEntry sourceMeterEntry1 = Graph.SourceInfoList[0].FirstMeter;
                MeterEntry sourceMeterEntry2 = Graph.SourceInfoList[1].FirstMeter;
                double[] leftY = new double[CompleteSlotsLength];
                // Only the left curve carries the difference; the right curve becomes a new array
                // of zeros.
                RightYValues = new double[CompleteSlotsLength];
                for (int i = 0; i < CompleteSlotsLength; i++)
                {
                    double rawMeterValue1 =
                        MeterSlots.GetRawMeterValueByIndex(sourceMeterEntry1.MeterNum + i, sourceMeterEntry1.MeterType);
                    double rawMeterValue2 =
                        MeterSlots.GetRawMeterValueByIndex(sourceMeterEntry2.MeterNum + i, sourceMeterEntry2.MeterType);
                    double plotValue;
                    // Example: 0.1 for the first source and 1.0 for the second gives 20 × (0 -
                    // (-1)) = +20 dB, plotted at 1 - 80/120 ≈ 0.333. Both zero gives 0 dB. Only
                    // the first zero gives +infinity, and only the second zero gives -infinity.
                    if (rawMeterValue1.Equals(0.0))
                    {
                        plotValue = rawMeterValue2.Equals(0.0) ? 0.0 : double.PositiveInfinity;
                    }
                    else
                    {
                        plotValue = rawMeterValue2.Equals(0.0) ? double.NegativeInfinity :
                            20 * (Math.Log10(rawMeterValue2) - Math.Log10(rawMeterValue1));
                    }

                    // Only slots with X above 0 and at most 1 can set the maximum, so a slot at
                    // exactly 20 Hz is not counted. An infinite difference outranks any finite
                    // one.
                    if (Math.Abs(plotValue) > Math.Abs(largestPositiveOrNegativeDbInCompleteArrays) && m_xVals[i] > 0.0 &&
                        m_xVals[i] <= 1.0)
                    {
                        largestPositiveOrNegativeDbInCompleteArrays = plotValue;
                        indexOfLargestPositiveOrNegativeDbValue = i;
                    }

                    // The user slot is visited once, so the stored value is simply that slot's
                    // difference.
                    if (i == UserSlotIndex.RealAsIntValue)
                    {
                        if (Math.Abs(plotValue) > Math.Abs(largestPositiveOrNegativeDbInUserSlot))
                        {
                            largestPositiveOrNegativeDbInUserSlot = plotValue;
                        }
                    }

                    leftY[i] = 1.0 - (plotValue - m_yAxisMinDb) / m_yAxisRangeDb;
                }
                LeftYValues = leftY;

                // Point layout: normalised X, normalised Y, slot frequency, then dB.
                userPoint[0] = XValues[UserSlotIndex.RealAsIntValue];
                userPoint[1] = 1.0 - (largestPositiveOrNegativeDbInUserSlot - m_yAxisMinDb) / m_yAxisRangeDb;
                userPoint[2] = SlotFreqs[UserSlotIndex.RealAsIntValue];
                userPoint[3] = largestPositiveOrNegativeDbInUserSlot;
            }
            else
            {
                // This allocates one 4-value point per plotted source; at most two sources are
                // plotted, as the dB array covers only two.
                userPoint = new double[itemArrayStride * Math.Min(MaxPlots, Graph.SourceInfoList.Count)];
                double[] largestPositiveOrNegativeDbInUserSlot = new double[MaxPlots];
                largestPositiveOrNegativeDbInUserSlot[0] = double.NegativeInfinity;
                largestPositiveOrNegativeDbInUserSlot[1] = double.NegativeInfinity;

                for (int l = 0; l < MaxPlots && l < Graph.SourceInfoList.Count; l++)
                {
                    MeterEntry sourceMeterEntry = Graph.SourceInfoList[l].FirstMeter;
                    double[] plotValues = new double[CompleteSlotsLength];
                    for (int i = 0; i < CompleteSlotsLength; i++)
                    {
                        // Example: a raw value of 1.0 gives 0 dB and Y 0 (top), and 0.001 gives
                        // -60 dB and Y 1 (bottom). A raw value of 0 gives negative infinity
                        // through Log10.
                        double rawMeterValue = MeterSlots.GetRawMeterValueByIndex(sourceMeterEntry.MeterNum + i,
                            sourceMeterEntry.MeterType);
                        double plotValue = 20 *
                                           Math.Log10(rawMeterValue);
                        // A single maximum is kept across both sources, so MaxPoint marks the
                        // higher of the two curves.
                        if (plotValue > largestPositiveOrNegativeDbInCompleteArrays && m_xVals[i] > 0.0 &&
                            m_xVals[i] <= 1.0)
                        {
                            largestPositiveOrNegativeDbInCompleteArrays = plotValue;
                            indexOfLargestPositiveOrNegativeDbValue = i;
                        }

                        if (i == UserSlotIndex.RealAsIntValue)
                        {
                            if (plotValue > largestPositiveOrNegativeDbInUserSlot[l])
                            {
                                largestPositiveOrNegativeDbInUserSlot[l] = plotValue;
                            }
                        }

                        plotValues[i] = 1.0 - (plotValue - m_yAxisMinDb) / m_yAxisRangeDb;
                    }

                    // With one source, only LeftYValues is replaced and RightYValues keeps its
                    // last array.
                    if (l == 0)
                    {
                        LeftYValues = plotValues; // one plot is left y value
                    }
                    else
                    {
                        RightYValues = plotValues;
                    }
                }

                // Source l's point occupies elements l × 4 to l × 4 + 3, so with two sources the
                // array holds eight values.
                for (int l = 0; l < MaxPlots && l < Graph.SourceInfoList.Count; l++)
                {
                    double userPointX = SlotFreqs[UserSlotIndex.RealAsIntValue];
                    userPoint[l * itemArrayStride] = XValues[UserSlotIndex.RealAsIntValue];
                    userPoint[l * itemArrayStride + 1] =
                        1.0 - (largestPositiveOrNegativeDbInUserSlot[l] - m_yAxisMinDb) / m_yAxisRangeDb;
                    userPoint[l * itemArrayStride + 2] = userPointX;
                    userPoint[l * itemArrayStride + 3] = largestPositiveOrNegativeDbInUserSlot[l];
                }
            }

            // The maximum point uses the same four-value layout as a user point.
            maxPoint[0] = XValues[indexOfLargestPositiveOrNegativeDbValue];
            maxPoint[1] = 1.0 - (largestPositiveOrNegativeDbInCompleteArrays - m_yAxisMinDb) / m_yAxisRangeDb;
            maxPoint[2] = SlotFreqs[indexOfLargestPositiveOrNegativeDbValue];
            maxPoint[3] = largestPositiveOrNegativeDbInCompleteArrays;

            MaxPoint = maxPoint;
            UserPoint = userPoint;
        }

        /// <summary>
        /// Example: a slot at X 0.333 on a 600-wide graph gives 200. Slots outside the visible
        /// range give values below 0 or above the width.
        /// </summary>
        public double GetXPlotValue(int slot, double graphWidth)
        {
            return m_xVals[slot] * graphWidth;
        }
        #endregion
    }
}
