/*
 * Feeds the contour EQ curve to the tablet as two point arrays, one for the filled area and one
 * for the line. After LoadInScope, a change of EQ graph parameters is pushed into MultiGraphCalc
 * as function 0, which raises GraphChanged. That event in turn reads both magnitude arrays back
 * into GraphFillPoints and GraphLinePoints.
 */
using System;
using PRIRORA.DisplayUtils;
using PRIRORA.Effects.ViewModels;
using PRIRORA.Effects.ViewModels.EQ;
using PRIRORA.UIFramework.Assigner;
using PRIRORA.UIFramework.Interfaces;

namespace PRIRORA.LiveTabletBridge.MVVM.PathProcessing.Effects
{
    public class TabletContourEqVm : DrawEQViewModel
    {
        private double[] m_graphFillPoints;
        private double[] m_graphLinePoints;

        /// <summary>
        /// One-element arrays keep the Length checks in UpdateTabletData from meeting null before
        /// the first graph change.
        /// </summary>
        public TabletContourEqVm()
        {
            GraphFillPoints = new double[1];
            GraphLinePoints = new double[1];
        }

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

        public override void LoadInScope(AssignerScope assignerScope)
        {
            base.LoadInScope(assignerScope);
            // Each call adds the handlers again, so calling LoadInScope twice would run every
            // update twice.
            EQGraph.EQGraphParamsChanged += EQGraphParams_GraphChanged;
            MultiGraphCalc.GraphChanged += MultiGraphCalc_GraphChanged;
        }

        private void EQGraphParams_GraphChanged(object sender, EventArgs e)
        {
            MultiGraphCalc.Update(0, EQGraph.EQGraphParams);
        }

        private void MultiGraphCalc_GraphChanged(object sender, EventArgs e)
        {
            UpdateTabletData();
        }

        protected void UpdateTabletData()
        {
            double[] fill = MultiGraphCalc.GetPlotValueArray(true, EQGraphPlotType.Magnitude);
            // When the length changes, the property is first set to a blank array of the new size
            // and then to the returned array, so listeners get two notifications. The final value
            // is always the calculator's array.
            if (fill.Length != GraphFillPoints.Length)
            {
                GraphFillPoints = new double[fill.Length];
            }
            GraphFillPoints = fill;
            double[] lin = MultiGraphCalc.GetPlotValueArray(false, EQGraphPlotType.Magnitude);
            if (lin.Length != GraphLinePoints.Length)
            {
                GraphLinePoints = new double[lin.Length];
            }
            GraphLinePoints = lin;
        }
    }
}
