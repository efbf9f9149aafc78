/*
 * Tests the analyser pages of the effects rack: FFT analyser, spectrogram, transfer function
 * analyser, and the Lissajous and jellyfish phase scopes. Each test shows a page and feeds console
 * values through the helpers: slot frequencies, graph slots, meters and prepares. It then calls
 * the page's update method and compares the plotted arrays with numbers worked out from the raw
 * inputs. Shared values are built by SlotFreq, FftY and the show helpers.
 */
using System;
using System.Linq;
using PRIRORA.DisplayUtils;
using PRIRORA.Effects.ViewModels.Tools;
using PRIRORA.Effects.ViewModels.Tools.TransferFunctionAnalyser;
using PRIRORA.LiveTabletBridge.MVVM.PathProcessing.Effects;
using PRIRORA.MeterSlotsLib;
using PRIRORA.NetworkTypes;
using Xunit;

namespace LiveTabletBridge.Tests.Effects
{
    public partial class EffectsRackTests
    {
        // Slot i sits at x = (i - 9.5) / 300 on the 20 Hz to 20 kHz axis, so slots 10 to 309 are visible.
        static double SlotFreq(int i) => 20 * Math.Pow(10, 3 * (i - 9.5) / 300);

        /// <summary>
        /// Maps a level onto plot height with 0 dB at the top and -60 dB at the bottom: FftY(0) =
        /// 0, FftY(-40) = 1/3, FftY(-60) = 1.
        /// </summary>
        static double FftY(double db) => 1 - (db + 60) / 60;

        // Shows the analyser with two sources: a -40 dB floor with one louder slot each.
        (MeterEntry, MeterEntry) ShowFftAnalyser(int sources = 2)
        {
            Show(EffectsRackType.FftAnalyser);
            // SlotFreq spans three decades over 300 slots, 100 slots per decade: SlotFreq(9.5) =
            // 20 Hz and SlotFreq(309.5) = 20 kHz.
            Console("FxFftAnalyser.SlotFreqs").SendToDisplays(new RealListValueEventArgs(Enumerable.Range(0, 320).Select(SlotFreq).ToList()));
            // Raw 0.5 is 20·log10(0.5) ≈ -6.02 dB; raw 0.01 is the -40 dB floor.
            MeterEntry left = Slots(Enumerable.Range(0, 320).Select(i => i == 100 ? 0.5 : 0.01).ToArray());
            // Raw 0.1 at slot 200 is -20 dB, so the two sources peak at different slots.
            MeterEntry right = Slots(Enumerable.Range(0, 320).Select(i => i == 200 ? 0.1 : 0.01).ToArray());
            // Take(sources) gives left, right, then left again when three sources are asked for.
            Graph("FxFftAnalyser.Graph", 320, new[] { left, right, left }.Take(sources).ToArray());
            // The user point is set at slot 200, where only the right source stands out.
            Console("FxFftAnalyser.UserSlotIndex").SendToDisplays(new RealValueEventArgs(200));
            // With Difference off, each source is plotted at its own level.
            Console("FxFftAnalyser.Difference").SendToDisplays(LedValueEventArgs.Off);
            return (left, right);
        }

        [Fact]
        public void FftAnalyserPlotsEachSourceAndItsMaximumAndUserPoints()
        {
            ShowFftAnalyser();
            var fft = m_fx.FftAnalyser;
            new EffectsContainer(); // a second tablet's rack leaves this one's slot map alone
            fft.UpdatePlotValues();
            // Slot 100 lies at x = (100 - 9.5)/300 ≈ 0.3017.
            Assert.Equal((100 - 9.5) / 300, fft.XValues[100], 9);
            Assert.Equal(FftY(-40), fft.LeftYValues[0], 9);
            Assert.Equal(FftY(20 * Math.Log10(0.5)), fft.LeftYValues[100], 9);
            Assert.Equal(FftY(-20), fft.RightYValues[200], 9);
            // MaxPoint holds the loudest left slot as x, y, frequency and dB.
            Assert.Equal(new[] { fft.XValues[100], fft.LeftYValues[100], SlotFreq(100), 20 * Math.Log10(0.5) }, fft.MaxPoint, new RoundedComparer());
            // UserPoint holds four values per source at slot 200: left at the -40 dB floor, right
            // at -20 dB.
            Assert.Equal(new[] { fft.XValues[200], FftY(-40), SlotFreq(200), -40, fft.XValues[200], FftY(-20), SlotFreq(200), -20 },
                fft.UserPoint, new RoundedComparer());

            Console("FxFftAnalyser.Difference").SendToDisplays(LedValueEventArgs.On);
            fft.UpdatePlotValues();
            // In difference mode the scale runs over ±60 dB, y = 1 - (dB + 60)/120, so the 20 dB
            // gap at slot 200 gives 1/3. The right trace reads 0.
            Assert.Equal(1 - (20 + 60) / 120.0, fft.LeftYValues[200], 9);
            Assert.Equal(0, fft.RightYValues[200]);
        }

        [Fact]
        public void FftAnalyserWithThreeSourcesPlotsTheFirstTwo()
        {
            ShowFftAnalyser(3);
            m_fx.FftAnalyser.UpdatePlotValues();
            // A third source adds nothing: there are still four user-point values for each of two
            // sources, and the right trace is still the second source.
            Assert.Equal(8, m_fx.FftAnalyser.UserPoint.Length);
            Assert.Equal(FftY(-20), m_fx.FftAnalyser.RightYValues[200], 9);
        }

        [Fact]
        public void SpectrogramDrawsAHeatMapRowPerDataSeries()
        {
            ShowFftAnalyser();
            var fft = m_fx.FftAnalyser;
            var left = fft.LeftSpectrogramVm;
            // The column widths together fill the whole plot width, 1.
            Assert.Equal(1, left.ColWidths.Sum(), 9);
            Console("FxFftAnalyser.SpecgramMode").SendToDisplays(LedValueEventArgs.On);
            left.GraphHeight = 4;
            Assert.Equal(12, left.KeyValues.Length);

            fft.FinishDataSeries();
            HeatMapColour loud = FftAnalyserViewModel.GetHeatMap(FftAnalyserDisplay.Left).GetColour(20 * Math.Log10(0.5));
            // A finished data series is one RGB triple per visible slot, 10 to 309: 300 × 3 = 900
            // values. Slot 100 starts at (100 - 10) × 3 = 270.
            Assert.Equal((309 - 10 + 1) * 3, left.RowValues.Length);
            Assert.Equal(new[] { loud.R, loud.G, loud.B }, left.RowValues.Skip((100 - 10) * 3).Take(3));
            // The last visible slot, 309, is at the -40 dB floor, so the final triple has the
            // floor colour.
            HeatMapColour floor = FftAnalyserViewModel.GetHeatMap(FftAnalyserDisplay.Left).GetColour(-40);
            Assert.Equal(new[] { floor.R, floor.G, floor.B }, left.RowValues.Skip((309 - 10) * 3));
            // The right spectrogram is coloured with the right-source heat map.
            HeatMapColour quiet = FftAnalyserViewModel.GetHeatMap(FftAnalyserDisplay.Right).GetColour(-20);
            Assert.Equal(new[] { quiet.R, quiet.G, quiet.B }, fft.RightSpectrogramVm.RowValues.Skip((200 - 10) * 3).Take(3));

            bool cleared = left.ToggleClearPlot;
            // Turning Difference on flips ToggleClearPlot and sets MaxDbs to 60. The left row is
            // then coloured by the difference heat map at 20·log10(0.01/0.5) ≈ -34 dB for slot
            // 100, and the right spectrogram cannot plot.
            Console("FxFftAnalyser.Difference").SendToDisplays(LedValueEventArgs.On);
            Assert.NotEqual(cleared, left.ToggleClearPlot);
            Assert.Equal(60, left.MaxDbs);
            HeatMapColour difference = FftAnalyserViewModel.GetHeatMap(FftAnalyserDisplay.Difference).GetColour(20 * Math.Log10(0.01 / 0.5));
            Assert.Equal(new[] { difference.R, difference.G, difference.B }, left.RowValues.Skip((100 - 10) * 3).Take(3));
            Assert.False(fft.RightSpectrogramVm.IsAbleToPlot());
        }

        [Fact]
        public void TransferFunctionAnalyserPlotsMagnitudePhaseCoherenceAndImpulse()
        {
            Show(EffectsRackType.TransferFunctionAnalyser);
            var tf = m_fx.TfAnalyser;
            Console("FxTfAnalyser.MeterSlotFreqs").SendToDisplays(new RealListValueEventArgs(Enumerable.Range(0, 320).Select(SlotFreq).ToList()));
            // The transfer function analyser places its slots on the same 20 Hz to 20 kHz axis as
            // the FFT analyser.
            Assert.Equal((100 - 9.5) / 300, tf.XMeterValues[100], 9);

            // The magnitude graph has only 300 slots and a NaN at slot 7. Both the NaN and any
            // slot past 300, such as 310, are expected to plot as 0.
            Graph("FxTfAnalyser.Graph.Mag", 300, Slots(Enumerable.Range(0, 300).Select(i => i == 7 ? double.NaN : 0.5).ToArray()));
            Graph("FxTfAnalyser.Graph.Phase", 320, Slots(Enumerable.Repeat(-90.0, 320).ToArray()));
            Graph("FxTfAnalyser.Graph.Coh", 320, Slots(Enumerable.Repeat(0.9, 320).ToArray()));
            tf.UpdateMag();
            tf.UpdatePhase();
            tf.UpdateCoherence();
            // Skip(6).Take(3) reads slots 6, 7 and 8; the NaN in the middle became 0.
            Assert.Equal(new[] { 0.5, 0, 0.5 }, tf.MagMeterValues.Skip(6).Take(3));
            Assert.Equal(0, tf.MagMeterValues[310]);
            Assert.Equal(-90, tf.PhaseMeterValues[319]);
            Assert.Equal(0.9, tf.CoherenceMeterValues[0]);

            Graph("FxTfAnalyser.Graph.Ir", 320, Slots(Enumerable.Range(0, 320).Select(i => i == 170 ? -0.8 : 0.1).ToArray()));
            // The range -2 to +6 gives the labels "-2.00" and "+6.00" and an origin at (0 -
            // (-2))/(6 - (-2)) = 0.25.
            Graph("FxTfAnalyser.Graph.IrRange", 2, Slots(-2, 6));
            Meter("FxTfAnalyser.Meter.MeasuredDelay", Slots(0.00125));
            tf.UpdateIR();
            // The linear mode maps -1..1 onto y 1..0, so -0.8 gives 0.9.
            Assert.Equal(1 - (-0.8 + 1) / 2, tf.IRMeterValues[170], 9);
            // The peak is at slot 170, ten slots past the centre slot of 320, which is 160.
            Assert.Equal(10, tf.IrPeakValueMeterSlotOffsetFromCentre);
            Assert.Equal("0.00125", tf.TimeDelayString);
            Assert.Equal(("-2.00", "+6.00", 0.25), (tf.XAxisLabelLeft, tf.XAxisLabelRight, tf.OriginPosition));

            Console("FxTfAnalyser.IrDisplayMode").SendToDisplays(new EnumValueEventArgs(TfAnalyserIrDisplayMode.Logarithmic));
            tf.UpdateIR();
            // The logarithmic mode maps -80..0 dB onto y 1..0: 0.1 is -20 dB, which gives 0.25.
            // The negative sample at slot 170 is expected to be taken as -999 dB, far below the
            // scale.
            Assert.Equal(1 - (20 * Math.Log10(0.1) + 80) / 80, tf.IRMeterValues[0], 9);
            Assert.Equal(1 - (-999.0 + 80) / 80, tf.IRMeterValues[170], 9);
        }

        [Fact]
        public void LissajousPointsAreTheSamplePairsTurnedByAnEighthAndZoomed()
        {
            Show(EffectsRackType.LissajousPhaseScope);
            Console("FxLissajousPhaseScope.ZoomBar").SendToDisplays(new RealValueEventArgs(2));
            // Two sample pairs, (0.5, 0.5) and (0.5, -0.5), are expected at (0, 1) and (1, 0)
            // after the turn and the zoom of 2, within four decimals.
            Graph("FxLissajousPhaseScope.LissajousGraph.Graph", 4, Slots(0.5, 0.5, 0.5, -0.5));
            // The second meter slot is NaN and is expected to read as the -120 dB fill, while raw
            // 0.01 reads as -20 dB.
            Meter("FxLissajousPhaseScope.BasicPanel.SignalMeter", Slots(0.01), Slots(double.NaN));
            m_fx.LissajousGraph.Update();
            Assert.Equal(new[] { 0.0, 1, 1, 0 }, m_fx.LissajousGraph.PhaseScopeValues, new RoundedComparer(4));
            Assert.Equal(new[] { MeterTableScale.GetMeterFill(-20, MeterDisplayType.SingleChannelGainReductionSignalMonitor),
                MeterTableScale.GetMeterFill(-120, MeterDisplayType.SingleChannelGainReductionSignalMonitor) }, m_fx.LissajousGraph.ChannelMeterValues);
        }

        [Fact]
        public void PhaseScopeUpdatesWhileItsLeqMeterIsUnbound()
        {
            Show(EffectsRackType.LissajousPhaseScope);
            Meter("FxLissajousPhaseScope.BasicPanel.SignalMeter", Slots(0.01));
            // Only the signal meter has a value here; the update must still run and give one
            // channel value while the Leq meter has nothing.
            m_fx.LissajousGraph.Update();
            Assert.Single(m_fx.LissajousGraph.ChannelMeterValues);

            Meter("FxLissajousPhaseScope.LeqMeterDisplay", Slots(0.1));
            m_fx.LissajousGraph.Update();
            Assert.Equal(-20, m_fx.LissajousGraph.LeqMeterValues, 9);

            // A missing entry in the scope's source list shows that bar empty.
            m_fx.LissajousGraph.PhaseScopeBasic.PhaseScopeMeter.SourceInfoList.Add(null);
            m_fx.LissajousGraph.Update();
            // The meter is sent again after the null entry was added, and the second bar is
            // expected at the empty -120 dB fill.
            Meter("FxLissajousPhaseScope.BasicPanel.SignalMeter", Slots(0.01));
            Assert.Equal(MeterTableScale.GetMeterFill(-120, MeterDisplayType.SingleChannelGainReductionSignalMonitor), m_fx.LissajousGraph.ChannelMeterValues[1]);
        }

        // Two legs, at 110 and 250 degrees, at levels 1 (raw 1) and 1/3 (raw 0.01).
        void ShowJellyfish(params (double angle, double raw)[] legs)
        {
            Show(EffectsRackType.JellyfishPhaseScope);
            // A zoom of 1 leaves the leg levels unscaled for the checks below.
            Console("FxJellyfishPhaseScope.JellyfishGraph.Zoom").SendToDisplays(new RealValueEventArgs(1));
            var nodes = new JellyfishGraphPrepareEventArgs();
            foreach (var (angle, raw) in legs)
                nodes.NodeInfoList.Add(new JellyfishGraphPrepareEventArgs.NodeInfo { ComponentType = FormatComponentType.Node, DisplayAngle = angle, MeterEntry = Slots(raw) });
            Console("FxJellyfishPhaseScope.JellyfishGraph.Graph").PrepareDisplays(nodes);
            m_fx.JellyFishGraph.Update();
        }

        [Fact]
        public void JellyfishBlendsTheLegLevelsBetweenNeighboursAlsoAcrossTheFirstLeg()
        {
            // Values are interleaved x, y pairs: 180 values for 90 points. Halfway between the
            // legs the level blends to (1 + 1/3)/2 = 2/3. The test reads points 0 and 45 there;
            // point 0 is the one that blends across the wrap from 250° back to 110°.
            ShowJellyfish((110, 1), (250, 0.01));
            double[] points = m_fx.JellyFishGraph.PhaseScopeValues;
            Assert.Equal(180, points.Length);
            Assert.Equal(-2.0 / 3, points[2 * 45 + 1], 9);
            Assert.Equal(2.0 / 3, points[1], 9);
            Assert.Equal(-Math.Sin(112 * Math.PI / 180), points[2 * 28], 2);
        }

        [Fact]
        public void JellyfishWithOneLegDrawsACircleAtItsLevel()
        {
            // With a single leg there is nothing to blend, so every point keeps raw 0.1's level of
            // 2/3.
            ShowJellyfish((90, 0.1));
            double[] points = m_fx.JellyFishGraph.PhaseScopeValues;
            for (int i = 0; i < 90; i++)
                Assert.Equal(2.0 / 3, Math.Sqrt(points[2 * i] * points[2 * i] + points[2 * i + 1] * points[2 * i + 1]), 9);
        }

        /// <summary>
        /// Every value hashes alike, so only Equals decides. It rounds the difference to m_digits
        /// places: 9 by default, 4 for the Lissajous check.
        /// </summary>
        sealed class RoundedComparer : System.Collections.Generic.IEqualityComparer<double>
        {
            readonly int m_digits;
            public RoundedComparer(int digits = 9) { m_digits = digits; }
            public bool Equals(double a, double b) => Math.Round(a - b, m_digits) == 0;
            public int GetHashCode(double value) => 0;
        }
    }
}
