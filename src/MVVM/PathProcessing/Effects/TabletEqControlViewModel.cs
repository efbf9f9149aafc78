/*
 * Presents the parametric EQ to the tablet as a combined transfer curve, drawn as a fill and a
 * line, plus one separate magnitude curve per filter section. After LoadInScope, a change in the
 * combined calculator refreshes GraphFillPoints and GraphLinePoints. A parameter change in any
 * section replaces only that section's entry in PlotValueArrays. PlotValueArrays is sized in
 * LoadInScope, so the section updates depend on that call having run.
 */
using System;
using System.Collections.ObjectModel;
using PRIRORA.DisplayUtils;
using PRIRORA.Effects.ViewModels.EQ;
using PRIRORA.NetworkTypes;
using PRIRORA.UIFramework.Assigner;

namespace PRIRORA.LiveTabletBridge.MVVM.PathProcessing.Effects
{
    public class TabletEqControlViewModel : EqControlViewModel, ILoadsInAssignerScope
    {
        #region private vars
        private double[] m_graphFillPoints;
        private double[] m_graphLinePoints;
        #endregion

        #region Constructor
        public TabletEqControlViewModel(EffectsRackType effectsRackType) : base(effectsRackType)
        {
            // One-element arrays keep the Length checks from meeting null before the first update.
            GraphFillPoints = new double[1];
            GraphLinePoints = new double[1];

            PlotValueArrays = new ObservableCollection<double[]>();
        }

        #endregion
        #region Public properties

        /// <summary>
        /// Entry order follows the calculator's function index: 0 for the high-pass filter, 1 for
        /// the low-pass filter, then 2 to 9 for bands 1 to 8.
        /// </summary>
        public ObservableCollection<double[]> PlotValueArrays { get; private set; } 
        public double[] GraphFillPoints
        {
            get { return m_graphFillPoints; }
            private set
            {
                m_graphFillPoints = value;
                OnPropertyChanged("GraphFillPoints");
            }
        }

        public double[] GraphLinePoints
        {
            get { return m_graphLinePoints; }
            private set
            {
                m_graphLinePoints = value;
                OnPropertyChanged("GraphLinePoints");
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// This hides rather than overrides the base method. Bands 5 to 8 exist only for the 10-band
        /// PEQ10 type, so subscribing to them otherwise is skipped.
        /// </summary>
        public void LoadInScope(AssignerScope assignerScope)
        {

            base.LoadInScope(assignerScope);
            TransferFunction.GraphCalc.GraphChanged += MultiGraphCalc_GraphChanged;
            TransferFunction.HPFGraph.EQGraphParamsChanged += HPFGraphCal_GraphChanged;
            TransferFunction.LPFGraph.EQGraphParamsChanged += LPFGraphCal_GraphChanged;
            TransferFunction.Band1Graph.EQGraphParamsChanged += Band1GraphCal_GraphChanged;
            TransferFunction.Band2Graph.EQGraphParamsChanged += Band2GraphCal_GraphChanged;
            TransferFunction.Band3Graph.EQGraphParamsChanged += Band3GraphCal_GraphChanged;
            TransferFunction.Band4Graph.EQGraphParamsChanged += Band4GraphCal_GraphChanged;
            if (EffectType == EffectsRackType.PEQ10)
            {
                TransferFunction.Band5Graph.EQGraphParamsChanged += Band5GraphCal_GraphChanged;
                TransferFunction.Band6Graph.EQGraphParamsChanged += Band6GraphCal_GraphChanged;
                TransferFunction.Band7Graph.EQGraphParamsChanged += Band7GraphCal_GraphChanged;
                TransferFunction.Band8Graph.EQGraphParamsChanged += Band8GraphCal_GraphChanged;
            }

            // Resizing happens only when the count differs, so a repeat call keeps the current
            // curves. New entries are one-element placeholders until their section first changes.
            int numPlots = TransferFunction.GraphCalc.NumFunctions;
            if (PlotValueArrays.Count != numPlots)
            {
                PlotValueArrays.Clear();
                for (int i = 0; i < numPlots; i++)
                {
                    PlotValueArrays.Add(new double[1]);
                }
            }
        }

        private void MultiGraphCalc_GraphChanged(object sender, GraphUpdateEventArgs e)
        {
            double[] fill = TransferFunction.GraphCalc.GetPlotValueArray(true, EQGraphPlotType.Magnitude);
            // On a length change the property is set twice, first to a blank array and then to the
            // calculator's array, which gives two notifications.
            if (fill.Length != GraphFillPoints.Length)
            {
                GraphFillPoints = new double[fill.Length];
            }
            GraphFillPoints = fill;
            double[] lin = TransferFunction.GraphCalc.GetPlotValueArray(false, EQGraphPlotType.Magnitude);
            if (lin.Length != GraphLinePoints.Length)
            {
                GraphLinePoints = new double[lin.Length];
            }
            GraphLinePoints = lin;
        }
        /// <summary>
        /// Each section handler passes a fixed index; Band1 uses 2 because the two pass filters
        /// take indices 0 and 1.
        /// </summary>
        private void HPFGraphCal_GraphChanged(object sender, EventArgs e)
        {
            UpdatePlotValueArray(0);
        }

        private void LPFGraphCal_GraphChanged(object sender, EventArgs e)
        {
            UpdatePlotValueArray(1);
        }

        private void Band1GraphCal_GraphChanged(object sender, EventArgs e)
        {
            UpdatePlotValueArray(2);
        }

        private void Band2GraphCal_GraphChanged(object sender, EventArgs e)
        {
            UpdatePlotValueArray(3);
        }

        private void Band3GraphCal_GraphChanged(object sender, EventArgs e)
        {
            UpdatePlotValueArray(4);
        }

        private void Band4GraphCal_GraphChanged(object sender, EventArgs e)
        {
            UpdatePlotValueArray(5);
        }

        private void Band5GraphCal_GraphChanged(object sender, EventArgs e)
        {
            UpdatePlotValueArray(6);
        }

        private void Band6GraphCal_GraphChanged(object sender, EventArgs e)
        {
            UpdatePlotValueArray(7);
        }

        private void Band7GraphCal_GraphChanged(object sender, EventArgs e)
        {
            UpdatePlotValueArray(8);
        }

        private void Band8GraphCal_GraphChanged(object sender, EventArgs e)
        {
            UpdatePlotValueArray(9);
        }

        /// <summary>
        /// Replacing by index raises one Replace notification on the collection. The index must be
        /// below the count built in LoadInScope, or the collection throws. The success flag is not
        /// read, so whatever array the calculator returns is stored.
        /// </summary>
        private void UpdatePlotValueArray(int index)
        {
            bool result;
            PlotValueArrays[index] = TransferFunction.GraphCalc.GetSinglePlotValueArray(index, out result, EQGraphPlotType.Magnitude);
        }
        #endregion
    }

}
