/*
 * Tests the other effect families of the rack: dynamics, EQs, reverbs, chorus, delays, amps, the
 * sub synth, the function generator, VHD and the auto-mixer. A value the console sends to displays
 * must appear on the page's view model. A value set on the view model must reach the console
 * function, which the test reads back from its last displayed value. Where one control is enough,
 * a page is checked with the round-trip or show helpers after Show selects it.
 */
using PRIRORA.NetworkTypes;
using Xunit;

namespace LiveTabletBridge.Tests.Effects
{
    public partial class EffectsRackTests
    {
        [Fact]
        public void DynamicsPagesShowTheConsoleAndSendChangesBack()
        {
            Show(EffectsRackType.TransientShaper);
            var shaper = m_fx.TransientShaper;
            Console("FxTransientShaper.Gain").SendToDisplays(new RealValueEventArgs(3));
            // The first Value is the control's value part and the second is its double; the
            // console's 3 also shows as the label text "3".
            Assert.Equal(3, shaper.InputGain.Value.Value.Value);
            Assert.Equal("3", shaper.InputGain.DisplayString.LabelDisplayText);
            // The Value setter only sends. The label shows "0.4" because the function passes the
            // sent value back to its displays.
            shaper.Speed.Value.Value = 0.4;
            Assert.Equal("0.4", shaper.SpeedAmount.LabelDisplayText);
            shaper.Invert.SendPress();
            // A press sends a tap, which arrives at the console as a switch value.
            Assert.IsType<SwitchValueEventArgs>(Console("FxTransientShaper.Invert").LastDisplayedValue);
            Show(EffectsRackType.BusComp);
            AssertRoundTrip("FxBusComp.Threshold");
            Show(EffectsRackType.RackGate);
            AssertRoundTrip("FxRackGate.Range");

            Show(EffectsRackType.DynamicEqShelf);
            var dynamicEq = m_fx.DynamicEq;
            // Bell2k(gain) is the curve sent, and EqPlot(gain) is the plot value expected for it
            // at index At2k.
            Console("FxDynamicEqShelf.AboveThresh.BandGraph").SendToDisplays(Bell2k(6));
            Assert.Equal(EqPlot(6), dynamicEq.AboveThresholdLinePoints[At2k], 9);
            Console("FxDynamicEqShelf.BelowThresh.BandGraph").SendToDisplays(Bell2k(-6));
            Assert.Equal(EqPlot(-6), dynamicEq.BelowThresholdLinePoints[At2k + 1], 9);
            // The selected-band fill follows the static gain curve only once band 1 is selected
            // and its static gain is chosen.
            Console("FxDynamicEqShelf.Band1.IsSelected").SendToDisplays(LedValueEventArgs.On);
            Console("FxDynamicEqShelf.Band1.SelectStaticGain").SendToDisplays(LedValueEventArgs.On);
            Console("FxDynamicEqShelf.StaticGain.BandGraph").SendToDisplays(Bell2k(-12));
            Assert.Equal(EqPlot(-12), dynamicEq.SelectedBandFillPoints[At2k], 9);
        }

        [Fact]
        public void EqPagesShowTheConsoleCurvesAndFaders()
        {
            Show(EffectsRackType.ParametricEqTwelve);
            var parametric = m_fx.Param10EqControlVm;
            Console("FxParametric10EQ.DisplayBand1Graph").SendToDisplays(Bell2k(6));
            // Band 1 lands in PlotValueArrays[2]. With only one band set, the combined line equals
            // that band.
            Assert.Equal(EqPlot(6), parametric.PlotValueArrays[2][At2k], 9);
            Assert.Equal(EqPlot(6), parametric.GraphLinePoints[At2k], 9);

            Show(EffectsRackType.DrawEq);
            Console("FxDrawEQ.Graph").SendToDisplays(Bell2k(-12));
            Assert.Equal(EqPlot(-12), m_fx.DrawEq.GraphLinePoints[At2k], 9);
            // The first fill point is expected at the 0 dB plot level.
            Assert.Equal(EqPlot(0), m_fx.DrawEq.GraphFillPoints[0], 9);

            Show(EffectsRackType.GraphEq);
            AssertRoundTrip("FxGraphicEQ.EQGainFader1");
        }

        [Fact]
        public void TenBandEqUpdatesBandsFiveToEight()
        {
            Show(EffectsRackType.ParametricEqTwelve);
            Console("FxParametric10EQ.DisplayBand5Graph").SendToDisplays(Bell2k(6));
            Console("FxParametric10EQ.DisplayBand8Graph").SendToDisplays(Bell2k(-6));
            // Band n goes to PlotValueArrays[n + 1]: band 5 to index 6, band 8 to index 9.
            Assert.Equal(EqPlot(6), m_fx.Param10EqControlVm.PlotValueArrays[6][At2k], 9);
            Assert.Equal(EqPlot(-6), m_fx.Param10EqControlVm.PlotValueArrays[9][At2k], 9);
        }

        [Fact]
        public void ReverbPagesShowTheConsoleAndSendChangesBack()
        {
            Show(EffectsRackType.ReverbGated);
            AssertShows("FxReverbGated.VerbSizeDisplay", m_fx.GatedVerb.SizeDisplay);
            Show(EffectsRackType.ReverbHallLarge);
            AssertRoundTrip("FxReverbHallLarge.VerbDecay");
        }

        [Fact]
        public void ChorusPageShowsTheConsoleAndSendsChangesBack()
        {
            Show(EffectsRackType.ChorusGuitar);
            AssertShows("FxChorusGuitar.ToneMidDisplay", m_fx.ChorusGuitar.ToneMidDisplay);
            // The display control is bound to a function named "ChorusGuitarToneMid", not to its
            // own path.
            Assert.Equal("ChorusGuitarToneMid", Console("FxChorusGuitar.ToneMidDisplay").Name);
            AssertRoundTrip("FxChorusGuitar.ToneMid");
        }

        [Fact]
        public void DelayPagesShowTheConsoleAndSendChangesBack()
        {
            Show(EffectsRackType.TapeEcho);
            AssertRoundTrip("FxTapeEcho.TimeBar");
            Console("FxTapeEcho.TimeDisplay").SendToDisplays(new StringValueEventArgs("350 ms"));
            // Here the tablet-side control is read, not the console: the string reaches it
            // unchanged.
            Assert.Equal("350 ms", ((StringValueEventArgs)Control("FxTapeEcho.TimeDisplay").LastDisplayedValue).StringValue);
            Show(EffectsRackType.PingPongDelay);
            AssertRoundTrip("FxPingPongDelay.Feedback");
            Show(EffectsRackType.SimpleDelayStereo);
            // The stereo simple delay and multi-tap A pages use the FxShortSimpleDelay and
            // FxMulti6TapDelay prefixes.
            AssertRoundTrip("FxShortSimpleDelay.DelayTime");
            Show(EffectsRackType.MultiTapDelayA);
            AssertRoundTrip("FxMulti6TapDelay.Mix");
        }

        [Fact]
        public void AmpCabPageShowsBarsAndDisplaysAndSendsChangesBack()
        {
            Show(EffectsRackType.AmpCab);
            Console("FxAmpCab.DriveBar").SendToDisplays(new RealValueEventArgs(0.3));
            // The bar value 0.3 shows both on the control and as the display text "0.3".
            Assert.Equal(0.3, m_fx.AmpCab.Drive.Value.Value.Value);
            Assert.Equal("0.3", m_fx.AmpCab.Drive.DisplayString.LabelDisplayText);
            // Setting post gain on the page reaches the console's post gain bar; its display is
            // bound to the function named "AmpCabPostGain".
            m_fx.AmpCab.PostGain.Value.Value.Value = 0.9;
            Assert.Equal(0.9, Real(Console("FxAmpCab.PostGainBar").LastDisplayedValue));
            Assert.Equal("AmpCabPostGain", Console("FxAmpCab.PostGainDisplay").Name);
        }

        [Fact]
        public void BassAmpPageShowsTheConsoleAndSendsChangesBack()
        {
            Show(EffectsRackType.BassAmp);
            AssertShows("FxBassAmp.PresenceDisplay", m_fx.BassAmp.PresenceDisplay);
            AssertShows("FxBassAmp.PostGainDisplay", m_fx.BassAmp.PostGainDisplay);
            AssertRoundTrip("FxBassAmp.Treble");
        }

        [Fact]
        public void SubSynthPageShowsTheConsoleAndSendsChangesBack()
        {
            Show(EffectsRackType.SubSynth);
            AssertRoundTrip("FxSubSynth.SubGain");
            // After the round trip, the label control also holds 0.75.
            Assert.Equal(0.75, Real(Control("FxSubSynth.SubGainLabel").LastDisplayedValue));
        }

        [Fact]
        public void FunctionGeneratorPageShowsTheConsoleAndSendsChangesBack()
        {
            Show(EffectsRackType.FunctionGenerator);
            AssertShows("FxFuncGen.FreqDisplay", m_fx.FuncGen.FreqDisplay);
            AssertShows("FxFuncGen.GainDisplay", m_fx.FuncGen.GainDisplay);
            AssertRoundTrip("FxFuncGen.Freq");
        }

        [Fact]
        public void VhdPageShowsTheConsoleAndSendsChangesBack()
        {
            Show(EffectsRackType.VHD);
            var vhd = m_fx.Vhd;
            Console("FxVhd.Curve").SendToDisplays(new RealValueEventArgs(2));
            // Here the control's Value is one level shallower than on the amp and shaper pages.
            Assert.Equal(2, vhd.Curve.Value.Value);
            Assert.Equal("2", vhd.CurveDisplay.LabelDisplayText);
            Console("FxVhd.Clip").SendToDisplays(LedValueEventArgs.On);
            Assert.True(vhd.Clip.BoolLedState);
            // Setting the output sends -3, which comes back both to the console display and to the
            // label.
            vhd.Output.Value.Value = -3;
            Assert.Equal(-3, Real(Console("FxVhd.OutputDisplay").LastDisplayedValue));
            Assert.Equal("-3", vhd.OutputDisplay.LabelDisplayText);
        }

        [Fact]
        public void AutoMixerPageShowsTheConsoleAndSendsChangesBack()
        {
            // This page is shown by the AutoMix4 view model; Bands[1] is channel 2, so its
            // controls end in 2.
            Show(EffectsRackType.ListenMicCompA);
            var mixer = m_fx.AutoMix4;
            AssertShows("FxListenMicCompA.GainDisplay", mixer.GainLabel);
            mixer.Gain.Value.Value = 0.5;
            Assert.Equal(0.5, Real(Console("FxListenMicCompA.Gain").LastDisplayedValue));
            AssertShows("FxListenMicCompA.Weight2Display", mixer.Bands[1].WeightDisplay);
            mixer.Bands[1].Mute.SendPress();
            Assert.IsType<SwitchValueEventArgs>(Console("FxListenMicCompA.Mute2").LastDisplayedValue);
        }
    }
}
