/*
 * Checks the tablet's selected-path logic. A strip's select button sets the tablet's
 * TabletSelectedPath function to that strip's (regularity, regular), lights the button and makes
 * the TabletSelectedPath object valid. Each tablet has its own prefixed selection functions, so
 * presses on one instance leave another unchanged. The file also checks the shared solo helpers
 * that switch between latched solo and solo-in-place, and the ids of the max path count functions.
 */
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
    public class PathSelectionTests
    {
        static AssignerFunction Function(string name, AssignerRegularity regularity, int regular = 0, int index = 0)
            => Assigner.TheAssigner.GetFunction(new FunctionId(name, regularity, regular, index));

        /// <summary>
        /// Casts the last displayed value to an LED value; if the function last showed some other
        /// value type, the cast throws.
        /// </summary>
        static bool Lit(AssignerFunction function) => ((LedValueEventArgs)function.LastDisplayedValue).IsLit;

        // One tablet: its groups, selected path and strip 1's select button showing (Channel, regular).
        static (string prefix, TabletSelectedPath path, LedSwitchAssignerControlViewModel button) Tablet(int regular)
        {
            var creator = new LiveTabletBridgeGroupCreator(12);
            // The returned tuple keeps this object so tests can ask it HasValidPath.
            var path = new TabletSelectedPath(creator.InstancePrefix);
            creator.BuildGroups(new TabletSelectedPathBlock(creator.InstancePrefix));
            var button = new LedSwitchAssignerControlViewModel();
            // The select button is built at eScreen regular 1; ShowOnStrip then points the strip's
            // selection controls at the chosen channel.
            button.BuildAssignerControl(new AssignerScope { Regularity = AssignerRegularity.eScreen, Regular = 1 }, creator.InstancePrefix + "StripControls.SelectedBarButton");
            ShowOnStrip(creator.InstancePrefix, regular);
            return (creator.InstancePrefix, path, button);
        }

        /// <summary>
        /// Both group names carry the prefix, so each tablet's strip selection functions are its
        /// own; regular picks the channel the strip shows.
        /// </summary>
        static void ShowOnStrip(string prefix, int regular)
            => Singleton<GroupManager>.Instance.Assign(new ControlGroupId(prefix + "StripSelectionControls", AssignerRegularity.Path, 1, 0),
                                                       new FunctionGroupId(prefix + "StripSelectionFunctions", AssignerRegularity.Channel, regular, 0));

        [Fact]
        public void StripPressSelectsThatPathAndClearsThePreviousOne()
        {
            // Both tablets show channel 3, so the later checks on tablet two prove that a
            // selection stays within its own tablet.
            var one = Tablet(3);
            var two = Tablet(3);
            var selected = Function(one.prefix + "TabletSelectedPath", AssignerRegularity.AssignerRegularityPhysicalControl);

            // A press on channel 3 sets the selected-path value to (Channel, 3), lights the button
            // and makes the path valid.
            one.button.SendPress();
            Assert.Equal(new RegularityRegularValueEventArgs(AssignerRegularity.Channel, 3), selected.LastDisplayedValue);
            Assert.True(one.button.BoolLedState);
            Assert.True(one.path.HasValidPath());

            // Moving the strip to channel 5 and pressing again replaces the selection, and channel
            // 3's IsTabletSelectedPath goes dark.
            ShowOnStrip(one.prefix, 5);
            one.button.SendPress();
            Assert.Equal(new RegularityRegularValueEventArgs(AssignerRegularity.Channel, 5), selected.LastDisplayedValue);
            Assert.False(Lit(Function(one.prefix + "IsTabletSelectedPath", AssignerRegularity.Channel, 3)));
            Assert.False(two.button.BoolLedState);
            Assert.False(two.path.HasValidPath());

            // A further press on the path that is already selected clears it.
            one.button.SendPress();
            Assert.False(one.path.HasValidPath());
        }

        [Fact]
        public void SelectionOfAPathWithoutSelectFunctionKeepsTheCurrentOne()
        {
            var one = Tablet(4);
            one.button.SendPress();
            // The input names Vca 1, which has no select function here, so it is ignored and
            // channel 4 stays lit.
            Function(one.prefix + "TabletSelectedPath", AssignerRegularity.AssignerRegularityPhysicalControl)
                .ReceiveInput(new RegularityRegularValueEventArgs(AssignerRegularity.Vca, 1));
            Assert.True(Lit(Function(one.prefix + "IsTabletSelectedPath", AssignerRegularity.Channel, 4)));
        }

        [Fact]
        public void SoloHelpersLatchSoloAndFollowSoloInPlace()
        {
            // Only the groups are needed; the solo functions used below belong to channel 2.
            Tablet(1);
            var solo = Function("Solo", AssignerRegularity.Channel, 2);
            var combined = Function("CombinedSoloSIP", AssignerRegularity.Channel, 2);
            var press = new SwitchValueEventArgs(SwitchEventType.Press);

            // With solo-in-place off, a press latches Solo to true, and the combined function
            // shows the very same event object.
            combined.ReceiveInput(press);
            Assert.Equal(true, (solo.LastDisplayedValue as BoolValueEventArgs)?.BoolValue);
            Assert.Same(solo.LastDisplayedValue, combined.LastDisplayedValue);

            // With solo-in-place on, the same press goes unchanged to PressHold.SIP for channel 2,
            // and Solo keeps its latched true.
            Function("SoloInPlaceEnable", AssignerRegularity.Global).ReceiveInput(new BoolValueEventArgs(true));
            combined.ReceiveInput(press);
            Assert.Same(press, Function("PressHold.SIP", AssignerRegularity.Channel, 2).LastDisplayedValue);
            Assert.Equal(true, (solo.LastDisplayedValue as BoolValueEventArgs)?.BoolValue);

            // The max path count id depends on the regularity: Aux maps to AuxMaxPaths and
            // DryMaster to DryMasterMaxSlaves, both Global.
            Assert.Equal(new FunctionId("AuxMaxPaths", AssignerRegularity.Global), GroupSharedFunctions.GetMaxPathCountFunctionId(AssignerRegularity.Aux));
            Assert.Equal(new FunctionId("DryMasterMaxSlaves", AssignerRegularity.Global), GroupSharedFunctions.GetMaxPathCountFunctionId(AssignerRegularity.DryMaster));
        }
    }
}
