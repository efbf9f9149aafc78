using System;
using PRIRORA.MeterSlotsLib;
using PRIRORA.NetworkTypes;
using System.Windows;
using PRIRORA.UIFramework;
using PRIRORA.UIFramework.Assigner.IoControlViewModels;
using PRIRORA.UIFramework.Assigner;
using PRIRORA.Effects.ViewModels.Tools.PhaseScope;

namespace PRIRORA.LiveTabletBridge.MVVM.PathProcessing.Effects
{
    /// <summary>
    /// New class to show lissajous view on the live tablet. The lissajous view is superimposed onto a jellyfish meter
    /// which has the same size (1:1 ratio in width-height).  Make sure the jellyfish zoom is the same as the lissajous zoom to get the best displayed results.
    /// </summary>
    public class LissajousTabletPhaseScopeVm : TabletPhaseScopeViewModel
    {
        public LissajousTabletPhaseScopeVm() : base(EffectsRackType.LissajousMeter) { }

        /// <summary>
        /// The 45° turn puts the mono axis (x equal to y) on the vertical of the plot.
        /// </summary>
        const double s_rotation = Math.PI / 4.0;

        /// <summary>
        /// Get the data of meters to update display graph here
        /// </summary>
        protected override void UpdateGraphValues()
        {
            // The buffer holds interleaved x,y pairs, one pair per point in a meter packet.
            double[] phscopeVals = new double[LissajousGraph.GraphConfig.m_numPointsPerMeterPacket * 2];
            for (int i = 0; i < LissajousGraph.GraphConfig.m_numPointsPerMeterPacket; i++)
            {
                double x;
                double y;
                double theta;
                // Each point reads two consecutive meters starting at m_firstMeter: the even one
                // is x and the odd one is y.
                x = MeterSlots.GetRawMeterValueByIndex(LissajousGraph.GraphConfig.m_firstMeter.MeterNum + (i * 2),
                    LissajousGraph.GraphConfig.m_firstMeter.MeterType);
                y = MeterSlots.GetRawMeterValueByIndex((LissajousGraph.GraphConfig.m_firstMeter.MeterNum + (i * 2) + 1),
                    LissajousGraph.GraphConfig.m_firstMeter.MeterType);

                // A NaN in either channel skips the point, which then stays at 0,0 in the new
                // buffer.
                if (double.IsNaN(y) || double.IsNaN(x))
                    continue;

                double r = Math.Sqrt(x * x + y * y);
                theta = Math.Atan2(y, x);
                // 0.7071 is about 1/√2. For example, x = y = 1 gives r = √2, which scales back to
                // 1.0 before zoom.
                r = r * 0.7071 * ZoomBar.Value.Value; // normalize r to old yh and yn meters, then factor in zoom
                x = r * Math.Cos(theta + s_rotation);
                y = (r * Math.Sin(theta + s_rotation));

                phscopeVals[i * 2] = x;
                phscopeVals[i * 2 + 1] = y;
            }
            PhaseScopeValues = phscopeVals;
        }
    }
}
