/*
 * Turns one bus regularity into a set of mix-select button view models, one per regular in
 * AllRegulars order. Each button wraps a ScreenQueryionControl for its bus and a name label. On
 * Load, each button builds its label control and assigns its aux control group to that bus's aux
 * functions. The collection does three things to its buttons: it mirrors the selected mix onto
 * their Selected flags, presses one by position, and pushes the channel-priority setting to every
 * one of them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using PRIRORA.AssignerGroups;
using PRIRORA.NetworkTypes;
using PRIRORA.UIFramework.Assigner;
using PRIRORA.UtilsLib;

namespace PRIRORA.LiveTabletBridge.MVVM
{
    /// <summary>
    /// The mix-select buttons of one regularity (auxes, stems, ...): one per bus, in bus order.
    /// At most one of them is selected.
    /// </summary>
    internal class TabletRegularityButtonVmCollection : ContainerViewModel
    {
        public TabletRegularityButtonVmCollection(string instPrefix,
                                                  int numStrips,
                                                  AssignerRegularity targetContent,
                                                  ScreenQueryionControl.LayerMetadataChangeDelegate layerMetaDelegate,
                                                  ScreenQueryionControl.ScreenQueryedDelegate mixSelDelegate,
                                                  Action<AssignerRegularity, int> chooseInitialDelegate)
        {
            TargetContent = targetContent;
            ActivePathRegulars = new ObservableCollection<TabletRegularityButtonViewModel>();

            // Each button goes into ActivePathRegulars, which MakeSelection and SelectionChanged
            // walk, and is also added as a child of this container.
            foreach (var regular in targetContent.AllRegulars())
            {
                // Every button gets the same prefix, strip count and delegates; only the bus
                // differs.
                var button = new TabletRegularityButtonViewModel(instPrefix, numStrips, new RegularAndRegularity(targetContent, regular), layerMetaDelegate, mixSelDelegate);
                ActivePathRegulars.Add(button);
                AddChildren(button);
            }
        }

        public AssignerRegularity TargetContent { get; private set; }

        public ObservableCollection<TabletRegularityButtonViewModel> ActivePathRegulars { get; private set; }

        public void SelectionChanged(AssignerRegularity regularity, int regular)
        {
            foreach (var button in ActivePathRegulars)
            {
                // A selection in another regularity clears every button here, because the first
                // test fails. For example, selecting (Aux, 3) lights only the button for regular 3
                // in the Aux collection, while a stem collection given the same call turns all of
                // its buttons off.
                button.BusSelect.Selected = regularity == TargetContent && button.RegularityRegular.Regular == regular;
            }
        }

        /// <summary>
        /// Presses the button at the zero-based index; false when there is none.
        /// </summary>
        public bool MakeSelection(int index, bool adminMode)
        {
            // The index is a position in ActivePathRegulars, not a bus regular, so a negative or
            // too-large index presses nothing.
            if (index < 0 || index >= ActivePathRegulars.Count)
            {
                return false;
            }
            // The press goes through the control, so the selection comes back only through
            // whatever calls SelectionChanged; Selected is not set here.
            ActivePathRegulars[index].BusSelect.SendPress();
            return true;
        }

        public void OnChannelPriorityChanged(bool channelsFirst)
        {
            foreach (var button in ActivePathRegulars)
            {
                // The flag is the inverse of the argument: channelsFirst true sets m_stemsFirst
                // false. GenerateResults is called on each control after its flag is set, so it
                // runs with the new value.
                button.BusSelect.m_stemsFirst = !channelsFirst;
                button.BusSelect.GenerateResults();
            }
        }
    }

    /// <summary>
    /// One mix-select button: the bus, its routing query and its name.
    /// </summary>
    internal class TabletRegularityButtonViewModel : ContainerViewModel
    {
        private readonly string m_instPrefix;

        public TabletRegularityButtonViewModel(string instPrefix,
                                               int numStrips,
                                               RegularAndRegularity regularityRegular,
                                               ScreenQueryionControl.LayerMetadataChangeDelegate layerMetaDelegate,
                                               ScreenQueryionControl.ScreenQueryedDelegate mixSelDelegate)
        {
            m_instPrefix = instPrefix;
            RegularityRegular = regularityRegular;
            BusSelect = new ScreenQueryionControl(regularityRegular, layerMetaDelegate, numStrips, mixSelDelegate);
            AddChildren(PathName = new LabelDisplayViewModel());
        }

        public ScreenQueryionControl BusSelect { get; private set; }

        public RegularAndRegularity RegularityRegular { get; private set; }

        public LabelDisplayViewModel PathName { get; private set; }

        public override void Load()
        {
            base.Load();

            // The scope is built for this button's bus, so the label control is named with the
            // prefix m_instPrefix + "AuxControls." and the key "PathName", and the scope is
            // disposed once it has built that control.
            using (var scope = new AssignerScope { Regularity = RegularityRegular.Regularity, Regular = RegularityRegular.Regular, NamePrefix = m_instPrefix + "AuxControls." })
            {
                scope.BuildAssignerControls(new Dictionary<IBuildsAssignerControl, string> { { PathName, "PathName" } });
            }

            // This runs on every Load, after base.Load and the label build. For Aux regular 3, it
            // assigns control group (prefix + "AuxControls", Aux, 3, 0) to function group
            // ("AuxFunctionsAux", Aux, 3, 0), since the enum name is appended to "AuxFunctions".
            Singleton<GroupManager>.Instance.Assign(
                new ControlGroupId(m_instPrefix + "AuxControls", RegularityRegular.Regularity, RegularityRegular.Regular, 0),
                new FunctionGroupId("AuxFunctions" + RegularityRegular.Regularity, RegularityRegular.Regularity, RegularityRegular.Regular, 0));
        }
    }
}
