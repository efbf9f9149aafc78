/*
 * Turns the dynamic EQ's graph calculators into point arrays for the tablet: one line above
 * threshold, one below, the fill of the selected band, and a metered line. LoadInScope wires the
 * above-threshold, below-threshold, static-gain and maximum-dynamic-gain graphs, plus every band's
 * selection state, to handlers. These handlers copy the current magnitude values into the matching
 * property. The metered line is not event driven, so UpdateDynamicEQMeterValues must be called to
 * refresh it.
 */
using System;
using System.Collections.ObjectModel;
using PRIRORA.DisplayUtils;
using PRIRORA.Effects.ViewModels.Dynamics.DynamicEQ;
using PRIRORA.MeterSlotsLib;
using PRIRORA.NetworkTypes;
using PRIRORA.ParameterRouting.ViewModels;
using PRIRORA.UIFramework.Assigner;
using PRIRORA.UIFramework.ViewModels.Common.Provisional;

namespace PRIRORA.LiveTabletBridge.MVVM.PathProcessing.Effects
{
    public class TabletDynamicEQViewModel : DynamicEQViewModel
    {
        #region private vars
        private double[] m_belowThresholdLinePoints;
        private double[] m_aboveThresholdLinePoints;
        private double[] m_selectedBandFillPoints;
        private double[] m_meteredLinePoints;
        #endregion
        #region Constructor

        /// <summary>
        /// Each point array starts with one element so the Length checks in the handlers do not
        /// meet null on the first update.
        /// </summary>
        public TabletDynamicEQViewModel(EffectsRackType type) : base(type, true, false, false, true)
        {

            BelowThresholdLinePoints = new double[1];
            AboveThresholdLinePoints = new double[1];
            SelectedBandFillPoints = new double[1];
            MeteredLinePoints = new double[1];

            // Created empty and not filled anywhere in this class.
            PlotValueArrays = new ObservableCollection<double[]>();
        }

        #endregion
        #region Properties

        public ObservableCollection<double[]> PlotValueArrays { get; private set; }

        public double[] BelowThresholdLinePoints
        {
            get { return m_belowThresholdLinePoints; }
            private set
            {
                m_belowThresholdLinePoints = value;
                OnPropertyChanged("BelowThresholdLinePoints");
            }
        }

        public double[] AboveThresholdLinePoints
        {
            get { return m_aboveThresholdLinePoints; }
            private set
            {
                m_aboveThresholdLinePoints = value;
                OnPropertyChanged("AboveThresholdLinePoints");
            }
        }

        public double[] SelectedBandFillPoints
        {
            get { return m_selectedBandFillPoints; }
            private set
            {
                m_selectedBandFillPoints = value;
                OnPropertyChanged("SelectedBandFillPoints");
            }
        }

        public double[] MeteredLinePoints
        {
            get { return m_meteredLinePoints; }
            private set
            {
                m_meteredLinePoints = value;
                OnPropertyChanged("MeteredLinePoints");
            }
        }

        #endregion
        #region Public Methods

        /// <summary>
        /// Declared without override, so a call made through a base-typed reference runs only the
        /// base method, and none of these handlers are attached.
        /// </summary>
        public void LoadInScope(AssignerScope assignerScope)
        {
            base.LoadInScope(assignerScope);
            // Static gain and maximum dynamic gain changes both go to the one selected-band
            // handler, because the band's selection LEDs decide which of the two curves is shown.
            AboveThreshGraph.GraphCalc.GraphChanged += AboveThreshold_GraphChanged;
            BelowThreshGraph.GraphCalc.GraphChanged += BelowThreshold_GraphChanged;
            StaticGainGraph.GraphCalc.GraphChanged += SelectedBandFill_GraphChanged;
            MaxDynamicGainGraph.GraphCalc.GraphChanged += SelectedBandFill_GraphChanged;

            foreach (var band in Bands)
            {
                // Selecting another band changes which curve is shown even when no graph has
                // changed, so a selection change also triggers the refresh.
                band.IsSelected.BoolLedStateChanged += IsSelectedOnBoolLedStateChanged;
            }
        }

        private void IsSelectedOnBoolLedStateChanged(object sender, EventArgs eventArgs)
        {
            // The handler never reads its arguments, so passing null is allowed.
            SelectedBandFill_GraphChanged(null, null);
        }

        private void AboveThreshold_GraphChanged(object sender, GraphUpdateEventArgs e)
        {
            double[] aboveThreshLin = AboveThreshGraph.GraphCalc.GetPlotValueArray(false, EQGraphPlotType.Magnitude);
            if (aboveThreshLin.Length != AboveThresholdLinePoints.Length)
            {
                AboveThresholdLinePoints = new double[aboveThreshLin.Length];
            }
            AboveThresholdLinePoints = aboveThreshLin;
        }

        private void BelowThreshold_GraphChanged(object sender, GraphUpdateEventArgs e)
        {
            // The below-threshold property is filled from the fill plot (true), while the
            // above-threshold property uses the line plot (false).
            double[] belowThreshFill = BelowThreshGraph.GraphCalc.GetPlotValueArray(true, EQGraphPlotType.Magnitude);
            if (belowThreshFill.Length != BelowThresholdLinePoints.Length)
            {
                BelowThresholdLinePoints = new double[belowThreshFill.Length];
            }
            BelowThresholdLinePoints = belowThreshFill;
        }

        /// <summary>
        /// BandNum counts from 1 and plot indices from 0, so band 3 reads plot 2. Static gain wins
        /// when both LEDs are on. With neither LED on, null is stored and the fill is cleared. With
        /// no selected band, the previous fill is kept.
        /// </summary>
        private void SelectedBandFill_GraphChanged(object sender, GraphUpdateEventArgs e)
        {
            double[] pointArray = null;
            if (SelectedBand != null)
            {
                bool result;
                if (SelectedBand.EQ.StaticGain.SelectViewModel.BoolLedState)
                {
                    pointArray = StaticGainGraph.GraphCalc.GetSinglePlotValueArray(SelectedBand.BandNum - 1, out result, EQGraphPlotType.Magnitude);
                }
                else if (SelectedBand.EQ.GainRange.SelectViewModel.BoolLedState)
                {
                    pointArray = MaxDynamicGainGraph.GraphCalc.GetSinglePlotValueArray(SelectedBand.BandNum - 1, out result, EQGraphPlotType.Magnitude);
                }

                // The extra null checks let a null array pass straight through without a Length
                // access.
                if (pointArray != null && SelectedBandFillPoints != null && pointArray.Length != SelectedBandFillPoints.Length)
                {
                    SelectedBandFillPoints = new double[pointArray.Length];
                }
                SelectedBandFillPoints = pointArray;
            }
        }
        
        /// <summary>
        /// Must be called from outside to refresh, because no subscription in this class updates
        /// the metered line.
        /// </summary>
        public void UpdateDynamicEQMeterValues()
        {
            double[] meterArray = MeteredGraph.GraphCalc.GetPlotValueArray(false, EQGraphPlotType.Magnitude);
            if (MeteredLinePoints != null && meterArray.Length != MeteredLinePoints.Length)
            {
                MeteredLinePoints = new double[meterArray.Length];
            }
            MeteredLinePoints = meterArray;
        }
        #endregion
    }
}
