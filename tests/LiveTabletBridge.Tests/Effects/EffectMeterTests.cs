/*
 * Checks that each effects-rack view model turns the meter slots fed by the console into values on
 * its own display scale. Each test first shows one effect's page, which binds that page's tablet
 * controls to the console functions. It then has the bound meter function prepare a control with
 * freshly allocated slots and calls the view model's update method. The result is compared with
 * MeterTableScale fills computed from the same raw level.
 */
using System;
using PRIRORA.MeterSlotsLib;
using PRIRORA.NetworkTypes;
using Xunit;

namespace LiveTabletBridge.Tests.Effects
{
    public partial class EffectsRackTests
    {
        [Fact]
        public void CompressorMetersShowTheirLevelsOnTheirOwnScales()
        {
            // Each section shows a different effect, and Console asserts that the named control is
            // bound, so every Meter call names a control on the page just shown.
            Show(EffectsRackType.BusComp);
            Meter("FxBusComp.TabCompressionMeter", Slots(0.5));
            m_fx.BusComp.UpdateCompMeterValue();
            // Raw 0.5 is about -6.02 dB; the expected array holds that level on the 19 dB bipolar
            // compression scale, one entry for the single prepared source.
            Assert.Equal(new[] { Fill(0.5, MeterDisplayType.CompressionMeter19dBBipolar) }, m_fx.BusComp.CompMeterValue);

            Show(EffectsRackType.MultiBandComp);
            Meter("FxMultiBandComp.TabCompMeterMid", Slots(0.25));
            m_fx.MultiBandComp.UpdateCompMeterValues();
            // Only the mid band is prepared, on TabCompMeterMid, and only the mid property is
            // checked.
            Assert.Equal(new[] { Fill(0.25, MeterDisplayType.MultiBandDynamics) }, m_fx.MultiBandComp.CompMeterValueMid);

            Show(EffectsRackType.DeEsser);
            Meter("FxDeEsser.TabletAttentuationMeter", Slots(0.1));
            m_fx.DeEsser.UpdateAttenuationMeterValue();
            // Raw 0.1 is -20 dB, placed on the 30 dB downward attenuation scale.
            Assert.Equal(new[] { Fill(0.1, MeterDisplayType.Attenuation30DbDownwardBarGraphType) }, m_fx.DeEsser.AttenMeterValue);
        }

        [Fact]
        public void GateStatusIsTheMeterReadingOrFollowsTheGateSwitchWithoutOne()
        {
            Show(EffectsRackType.RackGate);
            MeterEntry gate = Slots(0.6);
            Meter("FxRackGate.TabletGateMeter", gate);
            m_fx.RackGate.UpdateGateStatus();
            // The gate status is the raw slot value itself, 0.6, not a scaled fill.
            Assert.Equal(0.6, m_fx.RackGate.GateMeterValue);

            // A NaN reading in the same slot makes the status follow the TrafficLightMeterIn
            // switch instead: 9 while it is unlit, 0 once it is lit.
            MeterSlots.SetMeterValue(gate, double.NaN);
            m_fx.RackGate.UpdateGateStatus();
            Assert.Equal(9, m_fx.RackGate.GateMeterValue);
            Console("FxRackGate.TrafficLightMeterIn").SendToDisplays(LedValueEventArgs.On);
            m_fx.RackGate.UpdateGateStatus();
            Assert.Equal(0, m_fx.RackGate.GateMeterValue);
        }

        [Fact]
        public void DynamicEqMeteredCurveIsTheBandShapeAtTheMeteredGain()
        {
            Show(EffectsRackType.DynamicEqShelf);
            // The static band is a 2 kHz bell at +3 dB; the metered curve keeps that shape but
            // takes its gain from the single-slot graph source.
            Console("FxDynamicEqShelf.StaticGain.BandGraph").SendToDisplays(Bell2k(3));
            MeterEntry gain = Slots(0.5);
            Graph("FxDynamicEqShelf.MeteredGraph", 1, gain);
            m_fx.DynamicEq.UpdateDynamicEQMeterValues();
            // At the bell's 2 kHz centre the curve equals the metered gain: raw 0.5 is -6.02 dB,
            // so EqPlot gives 0.5 + 6.02/48 ≈ 0.625, not the static +3 dB value 0.4375.
            Assert.Equal(EqPlot(20 * Math.Log10(0.5)), m_fx.DynamicEq.MeteredLinePoints[At2k], 9);
        }

        [Fact]
        public void VhdMeterShowsSignalPeakAndOverload()
        {
            Show(EffectsRackType.VHD);
            MeterEntry input = Slots(0.5);
            // Raw 0.5 and peak 0.8 with overload set fill the three-element meter as signal fill,
            // peak fill, then 1 for overload.
            MeterSlots.SetMeterValue(input, 0.5, 0.8, overload: true);
            Meter("FxVhd.InputMeter", input);
            m_fx.Vhd.UpdateMeterValue();
            double[] meter = m_fx.Vhd.VhdMeterValue;
            Assert.Equal(Fill(0.5, MeterDisplayType.AverageCharacteristicsDisplayType), meter[0], 9);
            Assert.Equal(Fill(0.8, MeterDisplayType.AverageCharacteristicsDisplayType), meter[1], 9);
            Assert.Equal(1, meter[2]);
        }

        [Fact]
        public void SplMeterShowsLevelReadoutAndUnits()
        {
            Show(EffectsRackType.SplMeter);
            Meter("FxSplMeter.TabSPLMeter", Slots(1000));
            m_fx.SplMeterVm.UpdateSPLMeterValue();
            Assert.Equal(new[] { Fill(1000, MeterDisplayType.SplMeter) }, m_fx.SplMeterVm.SPLMeterValue);
            // The readout is the level in dB: 20 * log10(1000) = 60.
            Assert.Equal(60, m_fx.SplMeterVm.SPLMeterReadout[0], 9);

            // Lighting the A switch gives dB(A)SPL; lighting UnCal afterwards drops the SPL
            // suffix.
            Console("FxSplMeter.A").SendToDisplays(LedValueEventArgs.On);
            Assert.Equal("dB(A)SPL", m_fx.SplMeterVm.MeterUnits);
            Console("FxSplMeter.UnCal").SendToDisplays(LedValueEventArgs.On);
            Assert.Equal("dB(A)", m_fx.SplMeterVm.MeterUnits);
        }

        [Fact]
        public void SubSynthBandMetersShowTheirBands()
        {
            Show(EffectsRackType.SubSynth);
            Meter("FxSubSynth.Band3Meter", Slots(0.5));
            m_fx.SubmoniX.UpdateBandMeterValues();
            Assert.Equal(new[] { Fill(0.5, MeterDisplayType.SubSynthMeterType) }, m_fx.SubmoniX.Band3MeterValue);
            // Only band 3 was prepared, so band 1's value stays null rather than holding an empty
            // or zero fill.
            Assert.Null(m_fx.SubmoniX.Band1MeterValue);
        }

        [Fact]
        public void AutoMixerBandMetersShowTheirChannels()
        {
            Show(EffectsRackType.ListenMicCompA);
            Meter("FxListenMicCompA.Meter2", Slots(0.5));
            m_fx.AutoMix4.UpdateBandMeters();
            // Meter2 feeds Bands[1]: control names count from 1, band indexes from 0.
            Assert.Equal(new[] { Fill(0.5, MeterDisplayType.AutomixBandFill) }, m_fx.AutoMix4.Bands[1].BandMeterValue);
        }
    }
}
