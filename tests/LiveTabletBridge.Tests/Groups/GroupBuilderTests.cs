/*
 * Builds complete tablet instances through LiveTabletBridgeGroupCreator and checks how their
 * prefixed control groups meet the console's function groups in the singleton GroupManager.
 * Control groups carry the tablet's instance prefix, while function groups and functions are found
 * by fixed names, so several instances share one set of console functions. Each test first assigns
 * a control group to a function group and then creates the tablet view models. It drives values
 * both ways: a console function's SendToDisplays reaches the controls, and a tablet control's
 * value comes back as the function's LastDisplayedValue.
 */
using System.Linq;
using PRIRORA.AssignerGroups;
using PRIRORA.AssignerLib;
using PRIRORA.LiveTabletBridge;
using PRIRORA.LiveTabletBridge.AssignerConfig;
using PRIRORA.LiveTabletBridge.MVVM;
using PRIRORA.NetworkTypes;
using PRIRORA.UIFramework.Assigner;
using PRIRORA.UtilsLib;
using Xunit;

namespace LiveTabletBridge.Tests.Groups
{
    public class GroupBuilderTests
    {
        static GroupManager Groups => Singleton<GroupManager>.Instance;

        // Builds one tablet instance the way LiveTabletRootVm does; returns its prefix.
        static string BuildTablet()
        {
            // BuildGroups takes a selected-path block made from the creator's own prefix; the
            // prefix is returned so tests can name this instance's control groups.
            var creator = new LiveTabletBridgeGroupCreator(12);
            creator.BuildGroups(new TabletSelectedPathBlock(creator.InstancePrefix));
            return creator.InstancePrefix;
        }

        static AssignerFunction Function(string name, AssignerRegularity regularity, int regular = 0, int index = 0)
            => Assigner.TheAssigner.GetFunction(new FunctionId(name, regularity, regular, index));

        /// <summary>
        /// Registers the view model's assigner control under the given scope and full name, and
        /// returns the same view model so a test can create and keep it in one expression. Regular
        /// defaults to 1; every test calls this after the matching Groups.Assign.
        /// </summary>
        static T Control<T>(T vm, string name, AssignerRegularity regularity = AssignerRegularity.Network, int regular = 1, int index = 0) where T : AssignerControlViewModel
        {
            vm.BuildAssignerControl(new AssignerScope { Regularity = regularity, Regular = regular, Index = index }, name);
            return vm;
        }

        /// <summary>
        /// Pairs this tablet's FX screen control group with the single TabletFXFunctions group that
        /// every tablet shares.
        /// </summary>
        static void AssignFxScreen(string prefix)
            => Groups.Assign(new ControlGroupId(prefix + "TabletFXScreen", AssignerRegularity.PREVIEW_AND_PATCH, 1, 0),
                             new FunctionGroupId("TabletFXFunctions", AssignerRegularity.TABLET_FX_FUNCTION, 1, 0));

        /// <summary>
        /// Recursive check that the control tree and the function tree match node for node: at
        /// every level the control count equals the function count and the subgroup counts agree,
        /// with subgroups paired by index. Recursion stops at groups without subgroups.
        /// </summary>
        static void AssertSameShape(ControlGroup controls, FunctionGroup functions)
        {
            Assert.Equal(controls.Controls.Count, functions.FunctionCount);
            Assert.Equal(controls.Groups.Count, functions.Groups.Count);
            for (int i = 0; i < controls.Groups.Count; i++)
                AssertSameShape(controls.Groups[i], functions.Groups[i]);
        }

        [Fact]
        public void EffectPagePairsEachControlWithItsSharedFunction()
        {
            string p = BuildTablet();
            AssignFxScreen(p);
            var screen = Groups.FindControlGroup(new ControlGroupId(p + "TabletFXScreen", AssignerRegularity.PREVIEW_AND_PATCH, 1, 0));
            var functions = Groups.FindFunctionGroup(new FunctionGroupId("TabletFXFunctions", AssignerRegularity.TABLET_FX_FUNCTION, 1, 0));
            // Null subgroups are left out of the count; 63 are filled.
            Assert.Equal(63, screen.Groups.Count(g => g != null));
            AssertSameShape(screen, functions);

            var gain = Control(new RealAssignerControlViewModel(), p + "FxTransientShaper.Gain");
            var audition = Control(new LedSwitchAssignerControlViewModel(), p + "FxTransientShaper.Audition");
            var leq = Control(new LabelDisplayViewModel(), p + "FxLissajousPhaseScope.BasicPanel.LeqMeter");
            var gainFunction = Function("TransientShaperGain", AssignerRegularity.EffectsRack);
            // Console to tablet: -6 sent by the function lands in the control's value. Setting the
            // tablet value to 3 then travels back and becomes the function's last displayed value.
            gainFunction.SendToDisplays(new RealValueEventArgs(-6));
            Assert.Equal(-6, gain.Value.Value);
            gain.Value.Value = 3;
            Assert.Equal(3, ((RealValueEventArgs)gainFunction.LastDisplayedValue).RealValue);
            // A press on the audition LED switch reaches the momentary solo function as a
            // SwitchValueEventArgs; only the event type is checked.
            audition.SendPress();
            Assert.IsType<SwitchValueEventArgs>(Function("TransientShaperMomentarySolo", AssignerRegularity.EffectsRack).LastDisplayedValue);
            // The Leq label is bound to a function of Effect regularity, not EffectsRack, so one
            // page mixes regularities.
            Function("LissajousPhaseScopeLeqMeter", AssignerRegularity.Effect).SendToDisplays(new StringValueEventArgs("-20 dB"));
            Assert.Equal("-20 dB", leq.LabelDisplayText);
        }

        [Fact]
        public void InstancesHaveOwnControlGroupsAndShareTheConsoleFunctions()
        {
            // Two instances; their prefixes must differ for the NotSame check at the end to hold.
            string p1 = BuildTablet(), p2 = BuildTablet();
            // For each instance, assigns four control groups to shared channel-7 and aux-2
            // function groups and builds three gain controls in different regularities. All six
            // controls end up bound to the one FaderGain function.
            var faders = new[] { p1, p2 }.SelectMany(p =>
            {
                Groups.Assign(new ControlGroupId(p + "StripControls", AssignerRegularity.Path, 3, 0), new FunctionGroupId("FaderControlFunctions", AssignerRegularity.Channel, 7, 0));
                Groups.Assign(new ControlGroupId(p + "BankControls5Fader0", AssignerRegularity.Path, 1, 0), new FunctionGroupId("BankButtonFunctions", AssignerRegularity.Channel, 7, 0));
                Groups.Assign(new ControlGroupId(p + "TabletPathProcessingControls", AssignerRegularity.X, 1, 0), new FunctionGroupId("TabletPathProcessingFunctions", AssignerRegularity.Channel, 7, 0));
                Groups.Assign(new ControlGroupId(p + "AuxControls", AssignerRegularity.Aux, 2, 0), new FunctionGroupId("AuxFunctionsAux", AssignerRegularity.Aux, 2, 0));
                return new[]
                {
                    Control(new RealAssignerControlViewModel(), p + "StripControls.Gain", AssignerRegularity.eScreen, 3),
                    Control(new RealAssignerControlViewModel(), p + "BankControls5Fader0.Gain", AssignerRegularity.Channel),
                    Control(new RealAssignerControlViewModel(), p + "PathFader.Gain", AssignerRegularity.ePath),
                };
            }).ToList();
            // Only p2 gets an aux name label; it must still show a value sent once to the shared
            // PathLabel function.
            var auxName = Control(new LabelDisplayViewModel(), p2 + "AuxControls.PathName", AssignerRegularity.Aux, 2);

            // One send from each shared function must reach every bound control of both instances.
            Function("FaderGain", AssignerRegularity.Channel, 7).SendToDisplays(new RealValueEventArgs(-10));
            Function("PathLabel", AssignerRegularity.Aux, 2).SendToDisplays(new StringValueEventArgs("Drums"));

            Assert.All(faders, f => Assert.Equal(-10, f.Value.Value));
            Assert.Equal("Drums", auxName.LabelDisplayText);
            // The group name after the prefix is the same, yet each instance has its own
            // ControlGroup object.
            Assert.NotSame(Groups.FindControlGroup(new ControlGroupId(p1 + "StripControls", AssignerRegularity.Path, 3, 0)),
                           Groups.FindControlGroup(new ControlGroupId(p2 + "StripControls", AssignerRegularity.Path, 3, 0)));
        }

        [Fact]
        public void PageSelectionSwapsThePageFunctionsIntoTheSlot()
        {
            string p = BuildTablet();
            // Page 1 starts selected. Both page functions sit at TABLET_FX_FUNCTION regular 1, the
            // same scope as the delay's function group assigned below.
            var page1 = (GroupSelectionFunction)Function("SelectSSFxMultiTapDelayA.Page1", AssignerRegularity.TABLET_FX_FUNCTION, 1);
            var page2 = Function("SelectSSFxMultiTapDelayA.Page2", AssignerRegularity.TABLET_FX_FUNCTION, 1);
            Assert.True(page1.Selected);
            Groups.Assign(new ControlGroupId(p + "FxMulti6TapDelay", AssignerRegularity.PREVIEW_AND_PATCH, 1, 0), new FunctionGroupId("FxMultiTapDelayAFunctions", AssignerRegularity.TABLET_FX_FUNCTION, 1, 0));
            Groups.Assign(new ControlGroupId(p + "FxMultiBandComp", AssignerRegularity.PREVIEW_AND_PATCH, 1, 0), new FunctionGroupId("FxMultiBandCompFunctions", AssignerRegularity.TABLET_FX_FUNCTION, 1, 0));
            var tempoLink = Control(new LedSwitchAssignerControlViewModel(), p + "FxMulti6TapDelay.LeftTempoLink");
            var threshold = Control(new RealAssignerControlViewModel(), p + "FxMultiBandComp.Threshold");

            // Tapping page 2 deselects page 1 and rebinds the tempo-link control from index 1 to
            // index 3 of the encoder function; tapping page 1 again restores index 1.
            page2.ReceiveInput(new SwitchValueEventArgs(SwitchEventType.Tap));
            Assert.False(page1.Selected);
            Assert.Equal(new FunctionId("MultiTapDelayATempoLink", AssignerRegularity.Encoder, 0, 3), Bound(tempoLink));
            page1.ReceiveInput(new SwitchValueEventArgs(SwitchEventType.Tap));
            Assert.Equal(new FunctionId("MultiTapDelayATempoLink", AssignerRegularity.Encoder, 0, 1), Bound(tempoLink));
            // Band selection on the multiband compressor rebinds in the same way: selecting High
            // puts the threshold control on index 2 of the Sparse function.
            Function("SelectMultiBandCompHigh", AssignerRegularity.TABLET_FX_FUNCTION, 1).ReceiveInput(new SwitchValueEventArgs(SwitchEventType.Tap));
            Assert.Equal(new FunctionId("MultiBandCompThreshold", AssignerRegularity.Sparse, 0, 2), Bound(threshold));
        }

        [Fact]
        public void QueriedFaderMeetsThePathsFunctions()
        {
            string p = BuildTablet();
            // The queried fader group is in System regularity, yet it is paired with the channel-7
            // path fader functions, so its controls bind to channel 7.
            Groups.Assign(new ControlGroupId(p + "QueriedPathFader", AssignerRegularity.System, 1, 0), new FunctionGroupId("PathFaderControlFunctions", AssignerRegularity.Channel, 7, 0));

            var solo = Control(new LedSwitchAssignerControlViewModel(), p + "QueriedPathFader.Solo", AssignerRegularity.ePath);
            var format = Control(new LabelDisplayViewModel(), p + "QueriedPathFader.Format", AssignerRegularity.ePath);

            Assert.Equal(new FunctionId("Momentary.Solo", AssignerRegularity.Channel, 7), Bound(solo));
            Assert.Equal(new FunctionId("FormatShortName", AssignerRegularity.Channel, 7), Bound(format));
        }

        /// <summary>
        /// Reads the binding from the assigner's own control record, found through the view model's
        /// ControlId.
        /// </summary>
        static FunctionId Bound(AssignerControlViewModel vm) => Assigner.TheAssigner.FindControl(vm.ControlId).BoundFunctionId;
    }
}
