/*
 * Checks the tablet meter view models that turn meter slot readings into display values. Each test
 * writes a raw level, peak, overload flag and signal format into a numbered slot through
 * MeterSlots and wraps the slot as a SingleMeterBarInfo. It then reads the view model's array,
 * bytes or flags. A later SetMeterValue on the same slot number changes what the next read
 * returns, and each test uses its own slot numbers.
 */
using System;
using PRIRORA.DisplayUtils.MeterFormatConverter;
using PRIRORA.LiveTabletBridge.MVVM;
using PRIRORA.LiveTabletBridge.MVVM.MeterLevelVms;
using PRIRORA.MeterSlotsLib;
using Xunit;

namespace LiveTabletBridge.Tests.Meters
{
    public class MeterViewModelTests
    {
        /// <summary>
        /// Expected fill on the fader scale: -60 dB gives 0 and +18 dB gives 1, so -20 dB gives
        /// 40/78 ≈ 0.513.
        /// </summary>
        private static double Fill(double dB) => (dB + 60) / 78;

        private static SingleMeterBarInfo Bar(int meterNum, double raw, double peak = double.NaN, bool overload = false,
            SignalFormat format = SignalFormat.Ppm)
        {
            var entry = new MeterEntry(meterNum);
            MeterSlots.SetMeterValue(entry, raw, peak, overload, format);
            return new SingleMeterBarInfo(entry);
        }

        [Fact]
        public void FillLevelTurnsTheLevelIntoAFillOverTheFaderScale()
        {
            var vm = new TabletMeteredSignalFillLevelVm();
            vm.SingleMeterBars = new[] { Bar(1001, 0.5) };

            // Raw 0.5 is -6.02 dB, for an expected fill of (60 - 6.02)/78 ≈ 0.692.
            Assert.Equal(Fill(20 * Math.Log10(0.5)), vm.GetMeterLevelsAsDoubleArray()[0], 6);
        }

        [Fact]
        public void DecibelLevelReadsSilenceAsTheScaleMinimumAndFlagsOverload()
        {
            var vm = new TabletMeteredSignaldBLevel();
            vm.SingleMeterBars = new[] { Bar(1011, 0.5, overload: true) };

            Assert.Equal(20 * Math.Log10(0.5), vm.GetMeterLevelsAsDoubleArray()[0], 6);
            Assert.True(vm.IsClipping);

            // A NaN raw level reads as the scale minimum and also clears the clipping flag.
            MeterSlots.SetMeterValue(1011, 0, double.NaN);
            Assert.Equal(vm.MinScaleLevelDBs, vm.GetMeterLevelsAsDoubleArray()[0], 6);
            Assert.False(vm.IsClipping);
        }

        [Fact]
        public void CompressionLevelShowsTheCompressorLevelOfTheFirstBar()
        {
            var vm = new TabletMeteredCompressionLevel();
            vm.SingleMeterBars = new[] { Bar(1021, 0.1), Bar(1022, 1.0) };

            // Only the first bar counts: raw 0.1 is -20 dB, giving the single value Fill(-20), and
            // the second bar adds nothing.
            Assert.Equal(new[] { Fill(-20) }, vm.GetMeterLevelsAsDoubleArray(), new Close());
        }

        [Fact]
        public void OverloadableLevelPacksSignalPeakOverloadAndHeldSixDbFlagPerBar()
        {
            var vm = new TabletOverloadableSignalLevelVm();
            vm.SingleMeterBars = new[] { Bar(1031, 2.0, 4.0), Bar(1032, 0.1, 0.2, overload: true) };

            double[] first = vm.GetMeterLevelsAsDoubleArray();
            // Each bar gives four values: signal fill, peak fill, overload flag and a fourth flag.
            // Bar one is raw 2.0 (+6.02 dB) with peak 4.0 (+12.04 dB) and no overload; bar two has
            // overload set, and both of its flags are 1.
            Assert.Equal(new[] { Fill(20 * Math.Log10(2.0)), Fill(20 * Math.Log10(4.0)), 0, 1,
                                 Fill(-20), Fill(20 * Math.Log10(0.2)), 1, 1 }, first, new Close());

            // After bar one drops to -20 dB its fourth value is 1, although the first read gave 0.
            MeterSlots.SetMeterValue(1031, 0, 0.1, 0.1);
            double[] held = vm.GetMeterLevelsAsDoubleArray();
            Assert.Equal(1, held[3]);
        }

        [Fact]
        public void PhaseLevelPushesSmallValuesToZeroAndKeepsNegativePhase()
        {
            var vm = new TabletPhaseMeterLevel();
            vm.SingleMeterBars = new[] { Bar(1041, -0.5) };
            Assert.Equal(new[] { -0.5 }, vm.GetMeterLevelsAsDoubleArray());

            // 0.004 reads as 0, while -0.5 kept its sign.
            MeterSlots.SetMeterValue(1041, 0, 0.004);
            Assert.Equal(new[] { 0.0 }, vm.GetMeterLevelsAsDoubleArray());
        }

        [Fact]
        public void BiDirectionalLevelGrowsDownwardBelowZeroDb()
        {
            var vm = new TabletBiDirectionalSignalLevel();
            vm.SingleMeterBars = new[] { Bar(1051, 0.1) };

            // Raw 0.1 is -20 dB, shown as the negated fill, ≈ -0.513.
            Assert.Equal(new[] { -Fill(-20) }, vm.GetMeterLevelsAsDoubleArray(), new Close());
        }

        [Fact]
        public void ByteDataCarriesBarCountAndFillAndDawSegmentsClip()
        {
            var vm = new TabletMeteredSignalFillLevelVm();
            vm.SingleMeterBars = new[] { Bar(1061, 1.0) };
            byte[] data = vm.GetMeterLevelsAsByteArray();
            // Layout: a 4-byte Int32 bar count, then each bar's fill as an 8-byte double from
            // offset 4. Raw 1.0 is 0 dB, for a fill of 60/78 ≈ 0.769.
            Assert.Equal(1, BitConverter.ToInt32(data, 0));
            Assert.Equal(Fill(0), BitConverter.ToDouble(data, 4), 6);
            Assert.False(vm.IsClipping);

            // With Ppm2Gear the raw value goes on a different scale: 6 fills 0.5, while 12 fills
            // 1.0 and sets IsClipping, and UsingDawMeters turns true.
            MeterSlots.SetMeterValue(1061, 0, 6, format: SignalFormat.Ppm2Gear);
            Assert.Equal(0.5, BitConverter.ToDouble(vm.GetMeterLevelsAsByteArray(), 4), 6);
            Assert.True(vm.UsingDawMeters);
            MeterSlots.SetMeterValue(1061, 0, 12, format: SignalFormat.Ppm2Gear);
            Assert.Equal(1.0, BitConverter.ToDouble(vm.GetMeterLevelsAsByteArray(), 4), 6);
            Assert.True(vm.IsClipping);
        }

        [Fact]
        public void PathSignalShowsSignalPresentAndClipping()
        {
            var vm = new TabletPathSignalViewModel();
            vm.SingleMeterBars = new[] { Bar(1071, 0.0) };
            // The flags are read after each UpdateAllMeterDisplayComponents call; raw 0 reads as
            // no signal.
            vm.UpdateAllMeterDisplayComponents();
            Assert.False(vm.HasSignal);

            MeterSlots.SetMeterValue(1071, 0, 0.3, overload: true);
            vm.UpdateAllMeterDisplayComponents();
            Assert.True(vm.HasSignal);
            Assert.True(vm.IsClipping);
        }

        /// <summary>
        /// Tolerant comparer for arrays of computed fills; the constant hash keeps values that are
        /// equal within 1e-6 consistent with Equals.
        /// </summary>
        private class Close : System.Collections.Generic.IEqualityComparer<double>
        {
            public bool Equals(double a, double b) => Math.Abs(a - b) < 1e-6;
            public int GetHashCode(double d) => 0;
        }
    }
}
