/*
 * Wraps an EQ view model for one path instance and turns its transfer-function graph into arrays
 * the tablet can bind to. The constructor creates the EqVm, six reset switches and one-element
 * placeholder arrays. Load must run before any graph data flows: it loads the EqVm and binds the
 * reset switches inside an assigner scope, subscribes to the graph events, and sizes
 * PlotValueArrays to the calculator's function count. After that, a whole-graph change refreshes
 * the combined fill and line arrays, while a parameter change on one filter replaces only that
 * filter's slot in PlotValueArrays.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using PRIRORA.DisplayUtils;
using PRIRORA.NetworkTypes;
using PRIRORA.SmallScreen.Shared.Data.PathDetails;
using PRIRORA.UIFramework.Assigner;

namespace PRIRORA.LiveTabletBridge.MVVM.PathProcessing
{
    public class TabletEqVm : ContainerViewModel
    {
        #region -- Constants --

        /// <summary>
        /// The same regularity is handed to the EqVm in the constructor and to the scope opened in
        /// Load.
        /// </summary>
        public const AssignerRegularity Regularity = AssignerRegularity.Path;

        #endregion

        #region -- Fields --

        private double[] m_graphFillPoints;
        private double[] m_graphLinePoints;

        /// <summary>
        /// Passed to the EqVm and used as the scope's NamePrefix, so the reset control names
        /// resolve per instance.
        /// </summary>
        private readonly string m_instancePrefix;

        #endregion

        #region -- Constructors --

        public TabletEqVm(string instancePrefix)
        {
            m_instancePrefix = instancePrefix;

            EqViewModel = new EqVm(Regularity)
            {
                OptionalInstancePrefix = m_instancePrefix
            };

            // One-element arrays mean bindings never see null before the first GraphChanged event,
            // and MultiGraphCalc_GraphChanged can compare lengths against them.
            GraphFillPoints = new double[1];
            GraphLinePoints = new double[1];

            // Starts empty; Load fills it with one placeholder per graph function.
            PlotValueArrays = new ObservableCollection<double[]>();

            HPFReset = new LedSwitchAssignerControlViewModel();
            Band1Reset = new LedSwitchAssignerControlViewModel();
            Band2Reset = new LedSwitchAssignerControlViewModel();
            Band3Reset = new LedSwitchAssignerControlViewModel();
            Band4Reset = new LedSwitchAssignerControlViewModel();
            LPFReset = new LedSwitchAssignerControlViewModel();
        }

        #endregion

        #region -- Accessors --


        #region -- Input Channels --

        public EqVm EqViewModel { get; private set; }

        #endregion


        #region -- Graph Output --

        /// <summary>
        /// One array per filter graph, filled by the handlers below: index 0 is HPF, 1 is LPF and 2
        /// to 5 are bands 1 to 4. Replacing an element raises the collection's own change
        /// notification.
        /// </summary>
        public ObservableCollection<double[]> PlotValueArrays { get; private set; }

        #endregion


        #region -- Reset Actions --

        public LedSwitchAssignerControlViewModel HPFReset { get; private set; }
        public LedSwitchAssignerControlViewModel Band1Reset { get; private set; }
        public LedSwitchAssignerControlViewModel Band2Reset { get; private set; }
        public LedSwitchAssignerControlViewModel Band3Reset { get; private set; }
        public LedSwitchAssignerControlViewModel Band4Reset { get; private set; }
        public LedSwitchAssignerControlViewModel LPFReset { get; private set; }

        #endregion

        #endregion

        #region -- Accessors --

        /// <summary>
        /// The setter raises PropertyChanged on every assignment, with no equality check.
        /// </summary>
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

        #region -- Functions --

        public override void Load()
        {
            base.Load();

            // The EqVm load and the reset bindings both run while this scope is open, at regular 1
            // with the instance prefix. The scope is disposed before the event subscriptions
            // below.
            using (var scope = new AssignerScope { Regularity = Regularity, Regular = 1, NamePrefix = m_instancePrefix })
            {
                EqViewModel.Load();

                // Keys are the reset switch instances and values are their control names, which
                // are resolved under the scope's NamePrefix.
                scope.BuildAssignerControls(
                    new Dictionary<IBuildsAssignerControl, string>
                    {
                        { HPFReset, "HPFReset" },
                        { Band1Reset, "Band1Reset" },
                        { Band2Reset, "Band2Reset" },
                        { Band3Reset, "Band3Reset" },
                        { Band4Reset, "Band4Reset" },
                        { LPFReset, "LPFReset" },
                    });

            }

            // These handlers are reached through the EqVm's TransferFunction. They are added on
            // each call to Load.
            EqViewModel.TransferFunction.GraphCalc.GraphChanged += MultiGraphCalc_GraphChanged;
            EqViewModel.TransferFunction.HPFGraph.EQGraphParamsChanged += HPFGraphCal_GraphChanged;
            EqViewModel.TransferFunction.LPFGraph.EQGraphParamsChanged += LPFGraphCal_GraphChanged;
            EqViewModel.TransferFunction.Band1Graph.EQGraphParamsChanged += Band1GraphCal_GraphChanged;
            EqViewModel.TransferFunction.Band2Graph.EQGraphParamsChanged += Band2GraphCal_GraphChanged;
            EqViewModel.TransferFunction.Band3Graph.EQGraphParamsChanged += Band3GraphCal_GraphChanged;
            EqViewModel.TransferFunction.Band4Graph.EQGraphParamsChanged += Band4GraphCal_GraphChanged;

            var numFunctions = EqViewModel.TransferFunction.GraphCalc.NumFunctions;

            // The collection is rebuilt only when its size differs. For example, with NumFunctions
            // 6 and an empty collection, it is cleared and six one-element arrays are added. If it
            // already holds 6, the existing arrays are kept.
            if (PlotValueArrays.Count != numFunctions)
            {
                PlotValueArrays.Clear();

                for (var i = 0; i < numFunctions; i++)
                {
                    PlotValueArrays.Add(new double[1]);
                }
            }
        }

        /// <summary>
        /// Asks GraphCalc for two combined arrays. The call with true supplies GraphFillPoints and
        /// the call with false supplies GraphLinePoints.
        /// </summary>
        private void MultiGraphCalc_GraphChanged(object sender, GraphUpdateEventArgs e)
        {
            var fillPoints = EqViewModel.TransferFunction.GraphCalc.GetPlotValueArray(true, EQGraphPlotType.Both);

            // When the length changes, a new empty array is assigned first and the fetched array
            // is assigned on the next step. Each assignment raises PropertyChanged, so a resize
            // gives two notifications and an unchanged length gives one.
            if (fillPoints.Length != GraphFillPoints.Length)
            {
                GraphFillPoints = new double[fillPoints.Length];
            }

            GraphFillPoints = fillPoints;

            var linePoints = EqViewModel.TransferFunction.GraphCalc.GetPlotValueArray(false, EQGraphPlotType.Both);

            if (linePoints.Length != GraphLinePoints.Length)
            {
                GraphLinePoints = new double[linePoints.Length];
            }

            GraphLinePoints = linePoints;
        }

        private void HPFGraphCal_GraphChanged(object sender, System.EventArgs e)
        {
            UpdatePlotValueArray(0);
        }

        private void LPFGraphCal_GraphChanged(object sender, System.EventArgs e)
        {
            UpdatePlotValueArray(1);
        }

        private void Band1GraphCal_GraphChanged(object sender, System.EventArgs e)
        {
            UpdatePlotValueArray(2);
        }

        private void Band2GraphCal_GraphChanged(object sender, System.EventArgs e)
        {
            UpdatePlotValueArray(3);
        }

        private void Band3GraphCal_GraphChanged(object sender, System.EventArgs e)
        {
            UpdatePlotValueArray(4);
        }

        private void Band4GraphCal_GraphChanged(object sender, System.EventArgs e)
        {
            UpdatePlotValueArray(5);
        }

        /// <summary>
        /// Replaces the slot at index with that single function's array; the shouldForceRedraw
        /// output is ignored. The index must be below PlotValueArrays.Count, which Load sets to
        /// NumFunctions, or the collection indexer throws ArgumentOutOfRangeException.
        /// </summary>
        private void UpdatePlotValueArray(int index)
        {
            bool shouldForceRedraw;
            PlotValueArrays[index] = EqViewModel.TransferFunction.GraphCalc.GetSinglePlotValueArray(index, out shouldForceRedraw, EQGraphPlotType.Both);
        }

        /// <summary>
        /// The four band buttons pass values in steps of three: band n sends (n − 1) × 3, so
        /// Band3FilterButtonPress sends 6.
        /// </summary>
        public void Band1FilterButtonPress()
        {
            EqViewModel.BandParameterValueLabels.SendFilterButtonPressFor(0);
        }

        public void Band2FilterButtonPress()
        {
            EqViewModel.BandParameterValueLabels.SendFilterButtonPressFor(3);
        }

        public void Band3FilterButtonPress()
        {
            EqViewModel.BandParameterValueLabels.SendFilterButtonPressFor(6);
        }

        public void Band4FilterButtonPress()
        {
            EqViewModel.BandParameterValueLabels.SendFilterButtonPressFor(9);
        }

        #endregion

    }
}
