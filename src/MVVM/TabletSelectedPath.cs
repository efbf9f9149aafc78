/*
 * Keeps the tablet's selected path as a local assigner function and drops it to None when the path
 * no longer appears in the Overview layer. The constructor builds the function id from the
 * instance prefix, creates the nested function with it and subscribes to the Overview layer's
 * change event. Input to the function displays and records each new selection. The layer handler
 * checks the last displayed selection against the layer, and HasValidPath reports whether the
 * recorded regularity is anything other than None.
 */
using System;
using PRIRORA.GraphicsAssignerLib;
using PRIRORA.AssignerLib;
using PRIRORA.NetworkTypes;
using PRIRORA.UtilsLib;

namespace PRIRORA.LiveTabletBridge.MVVM {
    /// <summary>
    /// Tracks the path the tablet has selected and clears it to "no path" (None) when that path no longer
    /// appears in the Overview layer.
    /// </summary>
    public class TabletSelectedPath {
        #region Fields
            /// <summary>
            /// Appended to the instance prefix to form the function's network name.
            /// </summary>
            public const string FunctionName = "TabletSelectedPath";
            private readonly NetworkFunctionId m_functionId;
            private readonly OverviewLayer m_overviewLayer;
            /// <summary>
            /// Shared sentinel meaning no path selected: regularity None with regular 0.
            /// </summary>
            private static readonly RegularityRegularValueEventArgs s_noPath
                = new RegularityRegularValueEventArgs(AssignerRegularity.None, 0);
            /// <summary>
            /// Holds the selection state; the outer class only reports whether it is valid and
            /// resets it.
            /// </summary>
            private readonly TabletSelectedPathFunction m_tabletSelectedPathFunction;
        #endregion

        #region Constructor
            public TabletSelectedPath(string instancePrefix) {
                m_functionId = new NetworkFunctionId(instancePrefix + FunctionName,
                    AssignerRegularity.AssignerRegularityPhysicalControl, 0, 0,
                    AssignerFunctionLocation.AssignerFunctionLocationLocal);
                m_tabletSelectedPathFunction = new TabletSelectedPathFunction(m_functionId);
                m_overviewLayer = Singleton<LayerManager>.Instance.GetLayer("Overview") as OverviewLayer;
                m_overviewLayer.OnLayerChanged +=
                    OverviewLayerOnLayerChanged;
            } // TabletSelectedPath()
        #endregion

        #region Properties
            public NetworkFunctionId FunctionId { get { return m_functionId; } }
        #endregion

        #region Methods
            public bool HasValidPath() {
                return m_tabletSelectedPathFunction.HasValidPath();
            } // HasValidPath()
        #endregion

        #region Event Handlers
            /// <summary>
            /// Runs on every layer change, whatever the two indices are. Nothing happens until a
            /// value has been displayed; the selection is reset only when the layer's
            /// IndexOfRegular lookup returns -1 for the last displayed regular and regularity.
            /// </summary>
            private void OverviewLayerOnLayerChanged(int index1, int index2) {
                var currentValue 
                    = m_tabletSelectedPathFunction.LastDisplayedValue as RegularityRegularValueEventArgs;
                if (currentValue == null || m_overviewLayer == null) return;
                if (m_overviewLayer.IndexOfRegular(0,currentValue.Regular,currentValue.Regularity) == -1) {
                    // The regularity is cleared before the displays get None, so HasValidPath
                    // already returns false at that point.
                    m_tabletSelectedPathFunction.CurrentSelectionRegularity = s_noPath.Regularity;
                    m_tabletSelectedPathFunction.SendToDisplays(s_noPath);
                }
            } // OverviewLayerOnLayerChanged()
        #endregion

        #region TabletSelectedPathFunction
        private sealed class TabletSelectedPathFunction : AssignerFunction {
            public TabletSelectedPathFunction (NetworkFunctionId functionId) 
                : base(functionId, DisplayAs.DisplayAsRegularityRegular, null,
                    InputValidity.InputValidityAlways, OutputValidity.OutputValidityAlways,
                    DisplayUnits.DisplayUnitsNone, LedColourType.LedColourTypeNone, true) {
                    // Starts as None, so HasValidPath stays false until the first selection
                    // arrives.
                    CurrentSelectionRegularity = AssignerRegularity.None;
            } // TabletSelectedPathFunction()

            /// <summary>
            /// Only this function can read it, while the outer class can set it when the layer
            /// drops the path.
            /// </summary>
            public AssignerRegularity CurrentSelectionRegularity { private get; set; }

            protected override void Input(ValueEventArgs e) {
                var valueArgs = e as RegularityRegularValueEventArgs;
                if (valueArgs == null) return;
                // A value equal to the last displayed one is neither sent again nor recorded.
                if (valueArgs.Equals(LastDisplayedValue)) return;
                SendToDisplays(valueArgs);
                CurrentSelectionRegularity = valueArgs.Regularity;
            } // Input()

            public bool HasValidPath() {
                return (CurrentSelectionRegularity != AssignerRegularity.None);
            } // HasValidPath()
        }
        #endregion
    }
}
