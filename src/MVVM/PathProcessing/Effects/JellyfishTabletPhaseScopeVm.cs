using System;
using System.Linq;
using PRIRORA.DisplayUtils;
using PRIRORA.Effects.ViewModels.Tools.PhaseScope;
using PRIRORA.MeterSlotsLib;
using PRIRORA.NetworkTypes;
using MeterFormatConverter = PRIRORA.DisplayUtils.MeterFormatConverter;

namespace PRIRORA.LiveTabletBridge.MVVM.PathProcessing.Effects
{
    /// <summary>
    /// Objects of this type update and provide its Jellyfish Long Tail view.
    /// </summary>
    public class JellyfishTabletPhaseScopeVm : TabletPhaseScopeViewModel
    {
        public JellyfishTabletPhaseScopeVm() : base(EffectsRackType.JellyfishLongTailMeter) { }

        JellyfishGraphPrepareEventArgs.NodeInfo[] m_displayNodeInfo;
        /// <summary>
        /// A tenth of the base-10 log of a raw level is one dB step, so this scale moves the radius
        /// by 1.0 per decade of raw level. Raw 1.0 gives radius 1, 0.1 gives about 0.67, and 0.001
        /// gives 0.
        /// </summary>
        private const double LevelScale = 1.0 / 3.0;  // dB to unity scaling
        private const int NumPlotPoints = 90;
        private double[] m_nodeThetas;
        /// <summary>
        /// This value is not read by any of the code here.
        /// </summary>
        private const int MaxNumNodes= 8;

        /// <summary>
        /// One full turn split into NumPlotPoints steps: 2π / 90, which is 4 degrees per plot
        /// point.
        /// </summary>
        private const double s_thetaInc = (2 * Math.PI) / NumPlotPoints;

        public override void LoadInScope(UIFramework.Assigner.AssignerScope assignerScope)
        {
            base.LoadInScope(assignerScope);
            // From here on the node cache is rebuilt on every node-list change. Until the first
            // change fires, m_displayNodeInfo stays null and UpdateGraphValues draws nothing.
            JellyfishGraph.NodeInfoListChanged += UpdateNodeInfo;
        }

        // whenever node info changes, just update the cache we have on-hand here
        private void UpdateNodeInfo(object o, EventArgs e)
        {
            if (JellyfishGraph == null || JellyfishGraph.NodeInfoList == null)
                return;

            // Only Node entries with a finite angle are kept. They are sorted by angle so that a
            // forward search can find the node that brackets each plot angle.
            m_displayNodeInfo = JellyfishGraph.NodeInfoList.Where(
                node => (node.ComponentType == FormatComponentType.Node)
                        && (!double.IsNaN(node.DisplayAngle) && !double.IsInfinity(node.DisplayAngle)))
                .OrderBy(node => node.DisplayAngle).ToArray();
            // Degrees to radians, kept parallel to m_displayNodeInfo so that index i refers to the
            // same node in both arrays.
            m_nodeThetas = m_displayNodeInfo.Select(node => Math.PI * node.DisplayAngle / 180).ToArray();
        }

        protected override void UpdateGraphValues()
        {
            // With no usable nodes there is nothing to interpolate, and PhaseScopeValues keeps its
            // last plot.
            if (m_displayNodeInfo == null || m_displayNodeInfo.Length == 0)
                return;

            double[] levels = new double[m_displayNodeInfo.Length];    // has the actual radius of the points

            for (int i = 0; i < m_displayNodeInfo.Length; i++)
            {
                double val = MeterSlots.GetRawMeterValue(m_displayNodeInfo[i].MeterEntry);

                // The log is undefined for NaN and for values of zero or below, so silence and
                // missing data map to radius 0.
                if (double.IsNaN(val) || val <= 0)
                {
                    levels[i] = 0.0;
                    continue;
                }

                levels[i] = 1 + Math.Log10(val) * LevelScale;

                // Levels below 0.001 raw would give a negative radius, so they are clamped at the
                // centre.
                if (levels[i] < 0.0) levels[i] = 0.0;
            }

            foreach (double theta in m_nodeThetas)
            {
                // Any non-finite angle abandons the whole frame, leaving the previous plot shown.
                if (double.IsInfinity(theta) || double.IsNaN(theta))
                    return;
            }

            // The coordinates (x,y) are calculated for a range of theta around the jellyfish.

            double[] pvals = new double[NumPlotPoints * 2];   // this returns x,y points for plotting

            double plotTheta = 0.0;
            for (int i = 0; i < NumPlotPoints; i++)
            {
                // This is the first node past the plot angle. When the angle is past every node,
                // the search wraps to node 0, closing the curve across 2π.
                int rightNodeIdx = Array.FindIndex(m_nodeThetas, val => plotTheta < val);
                if (rightNodeIdx == -1)
                    rightNodeIdx = 0;

                // The left neighbour wraps to the last node, so the gap between the last and the
                // first node is bridged.
                int leftNodeIdx = rightNodeIdx == 0 ? m_nodeThetas.Length - 1 : rightNodeIdx - 1;
                double leftTheta = m_nodeThetas[leftNodeIdx];
                double rightTheta = m_nodeThetas[rightNodeIdx];
                // Before the first node the left neighbour is the last node, one turn back.
                if (leftTheta > plotTheta) leftTheta -= (2 * Math.PI);

                // When the span crosses 2π, the right angle is unwrapped so the span is positive.
                // With a single node, left equals right, and the span is one full turn.
                while (rightTheta <= leftTheta)
                {
                    rightTheta += (2 * Math.PI);
                }

                // The position inside the span is mapped onto 0..π/2, so cos² and sin² blend the
                // two node levels smoothly. At the left node alpha is 0 and the weight is all on
                // the left level.
                double alpha = (Math.PI / 2) * (plotTheta - leftTheta) / (rightTheta - leftTheta);
                double radius = (levels[leftNodeIdx] * Math.Pow(Math.Cos(alpha), 2) + levels[rightNodeIdx] * Math.Pow(Math.Sin(alpha), 2))
                    * JellyfishGraph.ZoomVm.Value.InputValue;

                // The radius floor keeps a small visible ring even when every level is silent.
                if (radius < .01)
                    radius = .01;

                //update x and y values of the point
                double x = -radius * Math.Sin(plotTheta);
                // Angle 0 points up, and x = -r·sinθ makes the curve turn counter-clockwise.
                double y = radius * Math.Cos(plotTheta);

                // y and x in the locatios, CCW curve direction, no rotation correction
                pvals[i * 2] = x;
                pvals[i * 2 + 1] = y;

                plotTheta += s_thetaInc;
            }


            PhaseScopeValues = pvals;
        }
    }
}
