/*
 * Tests of the tablet's path processing page. They run against one page and one set of tablet
 * groups that every test shares, built lazily on first use, together with the global Assigner,
 * GroupManager and LayerManager. Each test first selects a path with the tablet's strip select
 * function, then sends values into the console functions of that channel. It then checks what the
 * page's view models show, which channel each section's controls are bound to, or which group the
 * page assigned. Because the page is shared, a test that changes a page mode puts it back before
 * it ends.
 */
using System;
using System.Linq;
using PRIRORA.AssignerGroups;
using PRIRORA.AssignerLib;
using PRIRORA.DisplayUtils;
using PRIRORA.GraphicsAssignerLib;
using PRIRORA.LiveTabletBridge;
using PRIRORA.LiveTabletBridge.MVVM.PathProcessing;
using PRIRORA.MeterSlotsLib;
using PRIRORA.NetworkTypes;
using PRIRORA.UIFramework.Assigner;
using PRIRORA.UtilsLib;
using Xunit;

namespace LiveTabletBridge.Tests.PathProcessing
{
    // One tablet's path processing page, built as LiveTabletRootVm builds it, with that tablet's groups, and loaded.
    // A test selects a channel on the tablet and plays the console through that channel's functions.
    public class PathProcessingTests
    {
        /// <summary>
        /// One page and one group set serve every test: xUnit makes a new class instance per test,
        /// but each instance reads the same Lazy value. The page is constructed before the groups
        /// are built and loaded after them. Anything a test leaves selected or set carries over,
        /// which is why each test begins by selecting its own channel.
        /// </summary>
        static readonly Lazy<(string, PathProcessingRootVm)> s_tablet = new Lazy<(string, PathProcessingRootVm)>(() =>
        {
            var creator = new LiveTabletBridgeGroupCreator(12);
            var page = new PathProcessingRootVm(creator.InstancePrefix);
            creator.BuildGroups(new TabletSelectedPathBlock(creator.InstancePrefix));
            page.Load();
            return (creator.InstancePrefix, page);
        });

        /// <summary>
        /// The tablet instance prefix; every tablet-side function and control group name starts
        /// with it.
        /// </summary>
        readonly string m_prefix = s_tablet.Value.Item1;
        readonly PathProcessingRootVm m_page = s_tablet.Value.Item2;

        // The tablet's strip select button of this channel, pressed (or released).
        void Select(int channel, SwitchEventType press = SwitchEventType.Press)
        {
            // Sends a switch event to this channel's IsTabletSelectedPath function under the
            // tablet prefix. A press of another channel moves the page to it, and a release of the
            // selected channel leaves the page with no path.
            Assigner.TheAssigner.GetFunction(new FunctionId(m_prefix + "IsTabletSelectedPath", AssignerRegularity.Channel, channel, 0))
                .ReceiveInput(new SwitchValueEventArgs(press));
        }

        /// <summary>
        /// A console-side function; it takes no prefix because only tablet-side names carry one.
        /// </summary>
        static AssignerFunction Console(string name, int channel, int index = 0)
            => Assigner.TheAssigner.GetFunction(new FunctionId(name, AssignerRegularity.Channel, channel, index));

        /// <summary>
        /// The function id currently bound to the control behind a view model, or null when the
        /// control is unbound.
        /// </summary>
        static FunctionId Bound(AssignerControlViewModel vm) => Assigner.TheAssigner.FindControl(vm.ControlId).BoundFunctionId;

        /// <summary>
        /// Attaches the meter entry to the meter function through a prepare event with a single
        /// source. A later MeterSlots.SetMeterValue on that entry then becomes the reading that the
        /// function's meter controls show.
        /// </summary>
        static void Prepare(AssignerFunction meter, MeterEntry entry)
        {
            var prepare = new MeterPrepareEventArgs();
            prepare.SourceInfoList.Add(new MeterPrepareEventArgs.SourceInfo { MeterEntry = entry });
            meter.PrepareDisplays(prepare);
        }

        // The channel whose functions a control of each section of the page is bound to.
        int[] BoundChannels()
        {
            // A null binding and a non-channel binding both map to 0. Distinct then collapses the
            // list, so { n } means every section follows channel n, and any 0 or second value
            // means a section is unbound or left on another path.
            var p = m_page;
            return new AssignerControlViewModel[]
            {
                p.EqViewModel.EqViewModel.TransferFunction.Band1Graph, p.DynamicsViewModel.CompRatio, p.PanViewModel.PanViewModel.LeftRight,
                p.AuxViewModel.AuxViewModel.Auxes[0].Value, p.InputViewModel.Trim, p.AllPassAndDelayViewModel.AllPassVm.Frequency,
                p.AllPassAndDelayViewModel.DelayGraphVm.Delay, p.VcaMgViewModel.VcasVm.Vcas[0].InOutButton,
                p.VcaMgViewModel.MuteGroupVm.MuteGroups[0].InOutButton,
            }.Select(vm => Bound(vm)?.Regularity == AssignerRegularity.Channel ? Bound(vm).Regular : 0).Distinct().ToArray();
        }

        [Fact]
        public void ThePageFollowsTheSelectedPath()
        {
            // Selecting 3 binds the EQ, dynamics, pan, aux, input, all-pass, delay, VCA and mute
            // group sections to channel 3.
            Select(3);
            Assert.Equal(new[] { 3 }, BoundChannels());
            Assert.True(m_page.HasSelectedPath());

            // A press on another channel moves all sections without a release of 3 first.
            Select(5);
            Assert.Equal(new[] { 5 }, BoundChannels());

            // Releasing the selected channel clears the selection and unbinds the controls, so
            // Bound returns null.
            Select(5, SwitchEventType.Released);
            Assert.False(m_page.HasSelectedPath());
            Assert.Null(Bound(m_page.DynamicsViewModel.CompRatio));
        }

        [Fact]
        public void AnEqBandFromTheConsoleRecomputesTheCurve()
        {
            Select(3);
            // The console sends a band to index 1 of channel 3's EQGraph function. A 12 dB peak on
            // the +24 to -24 dB scale maps to (24 - 12) / 48 = 0.25.
            Console("EQGraph", 3, 1).SendToDisplays(new FxEqParams(FxEqFilterType.Bell, 2000, 12, 1));

            // 2 kHz is point 40 of the EQ grid; plot values run 0 (+24 dB) to 1 (-24 dB).
            Assert.Equal(0.25, m_page.EqViewModel.PlotValueArrays[2][40], 6);
            // The combined curve holds the same 0.25 at that point, which means the other bands
            // add nothing there.
            Assert.Equal(0.25, m_page.EqViewModel.GraphLinePoints[40], 6);
        }

        [Fact]
        public void TheDynamicsCurvesFollowThresholdRatioAndRange()
        {
            Select(3);
            // The compressor curve follows the threshold and ratio sent to channel 3.
            Console("CompThreshold", 3).SendToDisplays(new RealValueEventArgs(-20));
            Console("CompRatio", 3).SendToDisplays(new RealValueEventArgs(4));
            // The curves run over inputs of -60 to 0 dB.
            Assert.Equal(-15, m_page.DynamicsViewModel.CompPlotValueArrays.Last(), 6);
            // At 0 dB in, the output is -20 + (0 - (-20)) / 4 = -15. At -60 dB in, the input is
            // below the threshold, so the output stays at -60.
            Assert.Equal(-60, m_page.DynamicsViewModel.CompPlotValueArrays.First(), 6);

            Console("GateThreshold", 3).SendToDisplays(new RealValueEventArgs(-30));
            Console("GateSlope", 3).SendToDisplays(new RealValueEventArgs(2));
            Console("GateRange", 3).SendToDisplays(new RealValueEventArgs(-40));
            // The expected -90 equals -30 + 2 * (-60 - (-30)), which is threshold plus slope times
            // the distance below threshold. That is less than the 40 dB range below the -60 dB
            // input.
            Assert.Equal(-90, m_page.DynamicsViewModel.GatePlotValueArrays.First(), 6);
        }

        [Fact]
        public void TheDynamicsMetersFollowTheMeterValues()
        {
            Select(3);
            // Separate entries let the gate and compressor meters be told apart.
            MeterEntry gate = new MeterEntry(95001), comp = new MeterEntry(95002);
            Prepare(Console("GateStatusMeter", 3), gate);
            Prepare(Console("CompMeter", 3), comp);
            MeterSlots.SetMeterValue(gate, 0.25);
            MeterSlots.SetMeterValue(comp, 0.1);

            // The meter values are polled, so they change only when these update calls run.
            m_page.DynamicsViewModel.UpdateGateStatus();
            m_page.DynamicsViewModel.UpdateCompMeterValue();
            // The gate status passes the 0.25 reading through unchanged.
            Assert.Equal(0.25, m_page.DynamicsViewModel.GateMeterValue);
            // A reading of 0.1 is 20 * log10(0.1) = -20 dB, and this is the fill the gain
            // reduction meter table gives for -20 dB.
            Assert.Equal(MeterTableScale.GetMeterFill(-20, MeterDisplayType.GainGrLowToHigh), m_page.DynamicsViewModel.CompMeterValue[0], 6);

            // With no reading the gate shows closed while its meter is in, off otherwise.
            MeterSlots.SetMeterValue(gate, double.NaN);
            // GateIn on is what makes the NaN reading show as closed (0).
            Console("GateIn", 3).SendToDisplays(LedValueEventArgs.On);
            m_page.DynamicsViewModel.UpdateGateStatus();
            Assert.Equal(0, m_page.DynamicsViewModel.GateMeterValue);
        }

        [Fact]
        public void FollowingTheSmallScreenTakesTheConsolesSelectedPath()
        {
            Select(3);
            // The console's small screen selection is a Setup-regularity function at regular 0,
            // not a per-channel one.
            var smallScreen = Assigner.TheAssigner.GetFunction(new FunctionId("SmallScreenSelectedPath", AssignerRegularity.Setup, 0, 0));
            smallScreen.SendToDisplays(new RegularityRegularValueEventArgs(AssignerRegularity.Channel, 7));
            try
            {
                // Once following, the page takes channel 7 from the console even though the tablet
                // selected 3.
                m_page.SetFollowsSmallScreen(true);
                Assert.Equal(new[] { 7 }, BoundChannels());
                smallScreen.SendToDisplays(new RegularityRegularValueEventArgs(AssignerRegularity.Channel, 8));
                // While following, each new console selection rebinds the page at once.
                Assert.Equal(new[] { 8 }, BoundChannels());
            }
            finally
            {
                // Turned off in finally so the shared page does not keep following in other tests,
                // even if an assertion fails.
                m_page.SetFollowsSmallScreen(false);
            }
            // Turning following off returns the page to the tablet's own selection, 3.
            Assert.Equal(new[] { 3 }, BoundChannels());
        }

        [Fact]
        public void PreviousAndNextStepThroughTheOverviewLayer()
        {
            // The Overview layer is global, so its paths remain set for later tests.
            var overview = (AssignerLayer)Singleton<LayerManager>.Instance.GetLayer("Overview");
            // The step order is the layer's path order 2, 3, 5, in which 4 is skipped.
            overview.SetPaths(new[] { 2, 3, 5 }.Select(n => new RegularAndRegularity(AssignerRegularity.Channel, n)));
            Select(3);

            // From 3, Next goes to 5.
            m_page.NextChan.SendPress();
            Assert.Equal(new[] { 5 }, BoundChannels());
            // At the last path Next leaves the page on 5 and does not wrap.
            m_page.NextChan.SendPress();
            Assert.Equal(new[] { 5 }, BoundChannels());
            m_page.PrevChan.SendPress();
            m_page.PrevChan.SendPress();
            // Two presses of Prev go 5 to 3 to 2.
            Assert.Equal(new[] { 2 }, BoundChannels());
        }

        [Fact]
        public void TheMasterAndStemPagesShowTheirRowsDetailsAndRoutes()
        {
            Select(3);
            var masters = m_page.MasterViewModel.MasterViewModel;
            var stems = m_page.StemViewModel.StemViewModel;
            // Regular 2 is shown in Masters[1]; the rows are zero-based and the regulars
            // one-based.
            Assigner.TheAssigner.GetFunction(new FunctionId("PathLabel", AssignerRegularity.Master, 2, 0)).SendToDisplays(new StringValueEventArgs("Main B"));
            Assert.Equal("Main B", masters.Masters[1].Name.LabelDisplayText);
            // Channel 3's sends to master 2, stem 2 and aux 2 are three console functions.
            Assigner.TheAssigner.GetFunction(Bound(masters.Masters[1].RouteIn)).SendToDisplays(LedValueEventArgs.On);
            // The master route LED turns on while stem 2's route stays off, so the two rows use
            // different functions.
            Assert.True(masters.Masters[1].RouteIn.BoolLedState);
            Assert.False(stems.Stems[1].RouteIn.BoolLedState);

            AssignerFunction stemGain = Assigner.TheAssigner.GetFunction(Bound(stems.Stems[1].Value));
            stemGain.SendToDisplays(new RealValueEventArgs(-6));
            // The stem send gain shows -6, and aux 2's send does not pick it up.
            Assert.Equal(-6, stems.Stems[1].Value.Value.Value);
            Assert.NotEqual(-6, m_page.AuxViewModel.AuxViewModel.Auxes[1].Value.Value.Value);
            stems.Stems[1].Reset();
            // Reset works through the console: the stem send function's last displayed value
            // becomes 0.
            Assert.Equal(0, ((RealValueEventArgs)stemGain.LastDisplayedValue).RealValue);
            stems.Stems[1].ToggleRouteIn();
            // Toggling the route leaves a switch event as the route function's last displayed
            // value.
            Assert.IsType<SwitchValueEventArgs>(Assigner.TheAssigner.GetFunction(Bound(stems.Stems[1].RouteIn)).LastDisplayedValue);
        }

        [Fact]
        public void TheActiveInsertsEffectTakesTheEffectsScreen()
        {
            Select(3);
            // The tablet's effects screen control group at PREVIEW_AND_PATCH regular 1;
            // GroupManager reports which function group it holds.
            var screen = new ControlGroupId(m_prefix + "TabletFXScreen", AssignerRegularity.PREVIEW_AND_PATCH, 1, 0);
            // Insert B is made active first, so the insert A settings below must not claim the
            // screen.
            m_page.SetInsertBIsActive();
            Console("InsertEffectType.A", 3).SendToDisplays(new EnumValueEventArgs(EffectsRackType.ReverbPlate));
            // Rack slot regular 1 for insert A; this is the TABLET_FX_FUNCTION regular that the
            // screen later shows.
            Console("InsertRackSlotA", 3).SendToDisplays(new RegularityRegularValueEventArgs(AssignerRegularity.TABLET_FX_FUNCTION, 1));
            Assert.Equal(EffectsRackType.ReverbPlate, m_page.InsertAEffectsRackType);
            // The page records insert A's type, but with B active the screen stays unassigned.
            Assert.Null(Singleton<GroupManager>.Instance.GetAssignment(screen));

            m_page.SetInsertAIsActive();
            // Making A active assigns the screen to the effect functions of A's rack slot, and
            // both groups exist in GroupManager.
            FunctionGroupId effect = Singleton<GroupManager>.Instance.GetAssignment(screen);
            Assert.Equal(new FunctionGroupId("TabletFXFunctions", AssignerRegularity.TABLET_FX_FUNCTION, 1, 0), effect);
            Assert.NotNull(Singleton<GroupManager>.Instance.FindControlGroup(screen));
            Assert.NotNull(Singleton<GroupManager>.Instance.FindFunctionGroup(effect));
        }

        [Fact]
        public void ThePathFaderMeterShowsTheSelectedPathsMeter()
        {
            Select(3);
            var entry = new MeterEntry(95003);
            Prepare(Console("Meter", 3), entry);
            MeterSlots.SetMeterValue(entry, 0.5);
            // The console prepared channel 5's meter before the tablet selects it.
            var entry5 = new MeterEntry(95005);
            // Channel 5's meter is prepared before the page binds to 5, and the fader still finds
            // the entry after Select(5).
            Prepare(Console("Meter", 5), entry5);
            MeterSlots.SetMeterValue(entry5, 0.25);

            m_page.PathFader.UpdateMeterData();
            // A reading of 0.5 is 20 * log10(0.5) ≈ -6.02 dB, given here through the fader meter
            // table.
            Assert.Equal(MeterTableScale.GetMeterFill(20 * Math.Log10(0.5), MeterDisplayType.FaderMeter), m_page.PathFader.MeterData[0], 6);
            Select(5);
            m_page.PathFader.UpdateMeterData();
            // After reselecting, the fader reads channel 5's entry (0.25 ≈ -12.04 dB) instead of
            // channel 3's.
            Assert.Equal(MeterTableScale.GetMeterFill(20 * Math.Log10(0.25), MeterDisplayType.FaderMeter), m_page.PathFader.MeterData[0], 6);
        }
    }
}
