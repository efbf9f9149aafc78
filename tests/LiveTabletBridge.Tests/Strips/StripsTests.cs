/*
 * Tests of the tablet's fader strips, bank and mix selectors, and screen query page. Each test
 * builds a fresh tablet group set, and with it a new prefix, in the global Assigner. It then wires
 * the view models the way the root view model or layer menu wires them and drives the console
 * functions. Every check is read back from the strip view models or from the function group that
 * GroupManager reports for a control group, such as the StripControls group for strip n.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PRIRORA.AssignerGroups;
using PRIRORA.AssignerLib;
using PRIRORA.GraphicsAssignerLib;
using PRIRORA.GraphicsAssignerLib.Query;
using PRIRORA.LiveTabletBridge;
using PRIRORA.LiveTabletBridge.MVVM;
using PRIRORA.LiveTabletBridge.MVVM.ScreenQuery;
using PRIRORA.MeterSlotsLib;
using PRIRORA.NetworkTypes;
using PRIRORA.UtilsLib;
using Xunit;

namespace LiveTabletBridge.Tests.Strips
{
    public class StripsTests
    {
        const AssignerRegularity Ch = AssignerRegularity.Channel;

        /// <summary>
        /// Shorthand for a regularity and regular pair, the form in which layers and routes list
        /// paths.
        /// </summary>
        static RegularAndRegularity Path(AssignerRegularity regularity, int regular) => new RegularAndRegularity(regularity, regular);

        // What LiveTabletRootVm builds first: the groups of one tablet instance; returns its prefix.
        static string BuildGroups()
        {
            var creator = new LiveTabletBridgeGroupCreator(12);
            creator.BuildGroups(new TabletSelectedPathBlock(creator.InstancePrefix));
            return creator.InstancePrefix;
        }

        // A console function, as the console shows it.
        static AssignerFunction Function(string name, AssignerRegularity regularity, int regular, int index = 0)
            => Assigner.TheAssigner.GetFunction(new FunctionId(name, regularity, regular, index));

        /// <summary>
        /// The function group assigned to a tablet control group at regular index 0, or null when
        /// nothing is assigned.
        /// </summary>
        static FunctionGroupId Assignment(string controlGroup, AssignerRegularity regularity, int regular)
            => Singleton<GroupManager>.Instance.GetAssignment(new ControlGroupId(controlGroup, regularity, regular, 0));

        static StripsViewModel LoadedStrips(string p)
        {
            var strips = new StripsViewModel(12, p);
            strips.Load();
            return strips;
        }

        /// <summary>
        /// Strips are numbered from 1, while the list is zero-based.
        /// </summary>
        static StripViewModel Strip(StripsViewModel strips, int number) => (StripViewModel)strips.Strips[number - 1];

        [Fact]
        public void BankPutsTwelvePathsOnTheStripsAndTheirMetersBecomeTabletBytes()
        {
            string p = BuildGroups();
            var strips = LoadedStrips(p);
            var assigner = new StripGroupAssigner(p, AssignerRegularity.Path, 12);
            // Fourteen channels with twelve strips make two banks in layer 0: channels 1 to 12,
            // then 13 and 14.
            LayerDataHelper.GetLayerDataFromPaths(Enumerable.Range(1, 14).Select(r => Path(Ch, r)).ToList(), 12, 14, out List<LayerData> layers);

            assigner.LoadMetaData(layers, false);
            assigner.GoToBank(0, 0);
            // The label for channel 3 is sent while bank 0 is on the strips.
            Function("PathLabel", Ch, 3).SendToDisplays(new StringValueEventArgs("Ch3"));
            // Bank 1 puts channel 13 on strip 1 and channel 14 on strip 2, and strips 3 to 12 are
            // left without a path.
            assigner.GoToBank(0, 1);
            Function("PathLabel", Ch, 13).SendToDisplays(new StringValueEventArgs("Kick"));
            Function("FaderGain", Ch, 14).SendToDisplays(new RealValueEventArgs(-6));
            var entry = new MeterEntry(7401);
            // Only channel 13's meter gets an entry, so only one strip has a reading.
            Function("Meter", Ch, 13).PrepareDisplays(new MeterPrepareEventArgs { SourceInfoList = { new MeterPrepareEventArgs.SourceInfo { MeterEntry = entry } } });
            MeterSlots.SetMeterValue(entry, 0.5);
            strips.UpdateFaderMeterData();

            Assert.Equal("Kick", Strip(strips, 1).PathName.LabelDisplayText);
            Assert.Equal(-6, Strip(strips, 2).FaderGain.Value.Value);
            // Strip 3 has no assignment, and no label from the earlier bank remains on it.
            Assert.Null(Assignment(p + "StripControls", AssignerRegularity.Path, 3));
            Assert.Null(Strip(strips, 3).PathName.LabelDisplayText);
            Assert.Equal(12, strips.MeterData.Length);
            // The strip meter bytes start with a 32-bit count, here 1, which is followed by an
            // 8-byte double fill from offset 4. A reading of 0.5 ≈ -6.02 dB gives that fill, and
            // the 12 bytes hold exactly this one entry.
            Assert.Equal(1, BitConverter.ToInt32(strips.MeterData, 0));
            Assert.Equal(MeterTableScale.GetMeterFill(20 * Math.Log10(0.5), MeterDisplayType.FaderMeter), BitConverter.ToDouble(strips.MeterData, 4));
        }

        [Fact]
        public void OverviewLayerIsLaidOutInBanksAndTheSelectedBankLightsAndShowsItsPaths()
        {
            string p = BuildGroups();
            // The overview layer is registered under a name made from "Overview" and the first
            // mixer regular.
            Singleton<LayerManager>.Instance.AddLayer("Overview" + AssignerRegularity.REGULAR_REGULARITY_MIXER.AllRegulars().First())
                .SetPaths(new[] { Path(Ch, 1), Path(Ch, 2), Path(Ch, 3), Path(Ch, 5) });

            // Wired as LayerMenu wires them: its strip assigner, overview tile and banks.
            var assigner = new StripGroupAssigner(p, AssignerRegularity.Path, 12);
            var banks = new List<BankSelectAssignerControlViewModel>();
            // Each bank reads the assigner's current state again; it is called after every step
            // that moves the strips.
            Action updateBanks = () => banks.ForEach(b => b.Update(assigner));
            BankSelectionFunction.BankSelectedDelegate onNewBankSelected = (layer, bank) =>
            {
                // Banks are told of the selection first so their LEDs follow, then the strips
                // move, and the bank state is refreshed both before and after the layer view
                // closes.
                banks.ForEach(b => b.BankSelectionChanged(layer, bank));
                assigner.GoToBank(layer, bank);
                updateBanks();
                assigner.LayerViewClosed();
                updateBanks();
            };
            var overview = new LayerSelectionControlViewModel("Overview",
                (tile, data) => { assigner.LoadMetaData(data, false); assigner.RefreshActive(); updateBanks(); },
                AssignerRegularity.REGULAR_REGULARITY_MIXER,
                data =>
                {
                    // Five banks per layer, created only up to the count needed, so a second load
                    // adds none. For example i = 6 is bank 7, layer 1, bank index 1.
                    for (int i = banks.Count; i < data.Count * 5; i++)
                        banks.Add(new BankSelectAssignerControlViewModel(i + 1, p, i / 5, i % 5, onNewBankSelected));
                });
            banks.ForEach(b => b.Load());

            // Pressing the tile loads the overview paths into the assigner and sizes the banks.
            overview.SendPress();
            // Channels 1, 2, 3 and 5 are written with the run 1 to 3 collapsed. With four paths
            // and twelve strips, only bank 1 has paths, so bank 2's input is Closed.
            Assert.Equal(Ch.Label() + " 1-3, 5", banks[0].BankDisplayName);
            Assert.Equal(InputValidity.Closed, banks[1].InputValid);

            banks[0].ActivateThis();
            Function("FaderGain", Ch, 5).SendToDisplays(new RealValueEventArgs(-20));
            // The paths are packed onto strips in order, so channel 5 is on strip 4 and strip 5 is
            // empty.
            Assert.Equal(new FunctionGroupId("FaderControlFunctions", Ch, 5, 0), Assignment(p + "StripControls", AssignerRegularity.Path, 4));
            Assert.Null(Assignment(p + "StripControls", AssignerRegularity.Path, 5));
            Assert.Equal(-20, banks[0].FaderStrips[3].FaderGain.Value.Value);
            // Only the active bank's button LED is lit.
            Assert.Equal(new[] { true, false, false }, banks.Take(3).Select(b => b.BankButton.BoolLedState));

            // The empty bank's button is closed: its press leaves the strips on bank 1.
            banks[1].BankButton.SendPress();
            Assert.Equal(new FunctionGroupId("FaderControlFunctions", Ch, 5, 0), Assignment(p + "StripControls", AssignerRegularity.Path, 4));

            // Layer metadata names a bank as LayerMenu applies it: bank names, then the layer name with notify.
            overview.SetBankName(0, 0, "Drums");
            // The bank name is applied when the layer name is set with notify true.
            overview.SetLayerName(0, "Band", true);
            Assert.Equal("Drums", banks[0].BankDisplayName);
        }

        [Fact]
        public void MixButtonShowsTheBusRoutingOnTheStripsWithItsSendsStemsLastUnlessFirst()
        {
            string p = BuildGroups();
            var strips = LoadedStrips(p);
            var assigner = new StripGroupAssigner(p, AssignerRegularity.Path, 12);
            var stem = Path(AssignerRegularity.Stem, 1);
            // Aux 3 is given a stem and two channels as its routed paths; the stem is listed
            // first.
            QueryBlock.SetRoutedPaths(Path(AssignerRegularity.Aux, 3), new[] { stem, Path(Ch, 2), Path(Ch, 4) });

            // Wired as LiveTabletRootVm wires its selectors (OnNewAuxAssignment, OnNewScreenQueryed).
            TabletRegularityButtonVmCollection auxes = null;
            auxes = new TabletRegularityButtonVmCollection(p, 12, AssignerRegularity.Aux,
                (data, regularity, regular, fromMain) => assigner.UpdateMetaData(data, regularity, regular, !fromMain),
                (data, regularity, regular, fromMain) =>
                {
                    assigner.ShowMix_WithQueryLayers(data, regularity, regular, !fromMain);
                    auxes.SelectionChanged(regularity, regular);
                },
                (regularity, regular) => { });
            auxes.Load();
            Function("PathLabel", AssignerRegularity.Aux, 3).SendToDisplays(new StringValueEventArgs("Mon 3"));
            Function("AuxRouteGain", Ch, 2, 3).SendToDisplays(new RealValueEventArgs(-3));

            // Index 2 is aux 3, the third selector button.
            Assert.True(auxes.MakeSelection(2, false));
            Assert.Equal("Mon 3", auxes.ActivePathRegulars[2].PathName.LabelDisplayText);
            // Strip 1 shows channel 2's send to aux 3 (AuxRouteGain index 3), so the -3 appears as
            // its fader gain.
            Assert.Equal(-3, Strip(strips, 1).FaderGain.Value.Value);
            // With channels first, the stem comes after channels 2 and 4 on strip 3, bound to its
            // send functions at index 3.
            Assert.Equal(new FunctionGroupId("FaderControlFunctionsAux", stem.Regularity, 1, 3), Assignment(p + "StripControls", AssignerRegularity.Path, 3));

            // Clearing channel priority moves the stem to strip 1.
            auxes.OnChannelPriorityChanged(false);
            Assert.Equal(new FunctionGroupId("FaderControlFunctionsAux", stem.Regularity, 1, 3), Assignment(p + "StripControls", AssignerRegularity.Path, 1));

            // User layers on (LayerMenu.ShowMainFaders presses the overview): the main layer, with the mix's sends.
            LayerDataHelper.GetLayerDataFromPaths(new List<RegularAndRegularity> { Path(Ch, 1) }, 12, 1, out List<LayerData> main);
            // Loading with true keeps the mix, so channel 1's strip shows its send to aux 3 and
            // not its main fader.
            assigner.LoadMetaData(main, true);
            assigner.RefreshActive();
            Assert.Equal(new FunctionGroupId("FaderControlFunctionsAux", Ch, 1, 3), Assignment(p + "StripControls", AssignerRegularity.Path, 1));

            auxes.MakeSelection(0, false);
            // After selecting button 0, only that button is selected.
            Assert.Equal(new[] { 0 }, auxes.ActivePathRegulars.Where(b => b.BusSelect.Selected).Select(b => auxes.ActivePathRegulars.IndexOf(b)));

            // Closing the mix menu: the main faders again.
            assigner.LoadMetaData(main, false);
            assigner.RefreshActive();
            // Loading with false returns strip 1 to channel 1's main fader functions at index 0.
            Assert.Equal(new FunctionGroupId("FaderControlFunctions", Ch, 1, 0), Assignment(p + "StripControls", AssignerRegularity.Path, 1));
        }

        [Fact]
        public void ScreenQueryRowQueriesItsBusAndThePageFaderFollowsTheQueriedPath()
        {
            string p = BuildGroups();
            // Built as a 36-control page; the Aux page is the one selected at start.
            var page = new ScreenQueryPageVm(p, 36);
            page.Load();
            // The function through which the console tells the tablet which path is queried, a
            // physical-control function under the tablet prefix.
            var queriedPath = Function(p + "QueryManager.QueriedPathFunc", AssignerRegularity.AssignerRegularityPhysicalControl, 0);
            Function("PathLabel", AssignerRegularity.Aux, 3).SendToDisplays(new StringValueEventArgs("Mon 3"));
            Function("FaderGain", AssignerRegularity.Aux, 3).SendToDisplays(new RealValueEventArgs(-12));

            // Row 3 of the Aux page (selected at start) shows aux 3; its press reaches the console's query.
            var row = page.ScreenQueryControls[2];
            Assert.Equal("Mon 3", row.Name.LabelDisplayText);
            Assert.Equal("Aux 003", row.RegularNo.LabelDisplayText);
            row.Query.SendPress();
            // The query press reaches aux 3's Follow.Query function as a switch event.
            Assert.IsType<SwitchValueEventArgs>(Function("Follow.Query", AssignerRegularity.Aux, 3).LastDisplayedValue);

            queriedPath.SendToDisplays(new RegularityRegularValueEventArgs(AssignerRegularity.Aux, 3));
            // When the console reports aux 3 as queried, the page fader binds to aux 3's fader and
            // shows its -12.
            Assert.Equal(-12, page.PathFader.FaderGain.Value.Value);

            queriedPath.SendToDisplays(new RegularityRegularValueEventArgs(AssignerRegularity.AssignerRegularityUnknown, 0));
            // An unknown queried path puts the empty fader functions on the QueriedPathFader
            // group, which leaves the fader control unbound.
            Assert.Equal(new FunctionGroupId("EmptyQueriedFaderFunctions", AssignerRegularity.ScreenQuery, 0, 0), Assignment(p + "QueriedPathFader", AssignerRegularity.System, 1));
            Assert.Null(Assigner.TheAssigner.FindControl(page.PathFader.FaderGain.ControlId).BoundFunctionId);
        }
    }
}
