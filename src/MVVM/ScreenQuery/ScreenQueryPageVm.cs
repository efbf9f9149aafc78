/*
 * Builds the view model for a tablet screen-query page. The constructor creates a fixed number of
 * query control children, five LED switch selectors, two integer count controls, a two-set bus
 * navigation and a path fader, and it wires an event control to the queried-path function. Load
 * then names and loads these children inside assigner scopes and assigns the tablet control group.
 * Changes to the queried path reassign the fader control group, and the two integer controls feed
 * the change-notifying count properties.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using PRIRORA.AssignerLib;
using PRIRORA.AssignerGroups;
using PRIRORA.NetworkTypes;
using PRIRORA.UIFramework;
using PRIRORA.UIFramework.Assigner;
using PRIRORA.ViewModel.ScreenQuery;
using PRIRORA.UtilsLib;

namespace PRIRORA.LiveTabletBridge.MVVM.ScreenQuery {
    internal class ScreenQueryPageVm : ContainerViewModel {
        /// <summary>
        /// Its display changes drive QueriedPathChanged, which reassigns the queried-path fader
        /// group.
        /// </summary>
        private readonly EventAssignerControl m_queriedPathControl;

        /// <summary>
        /// Backing fields for FullRegularCount and DryRegularCount; they follow NumFullRegulars and
        /// NumDryRegulars only after Load has subscribed to those controls.
        /// </summary>
        private int m_fullRegularCount;
        private int m_dryRegularCount;
        private readonly int m_ScreenQueryControlCount;
        /// <summary>
        /// Kept from the constructor because Load builds every scope prefix and group name from it.
        /// </summary>
        private string m_instPrefix;

        public ScreenQueryPageVm(string instPrefix, int ScreenQueryControlCount = 16) {
            m_ScreenQueryControlCount = ScreenQueryControlCount;
            m_instPrefix = instPrefix;

            // Creates one control for each index from 0 to ScreenQueryControlCount - 1, each given
            // the prefix and its index; the default of 16 gives indices 0 to 15.
            AddChildren(ScreenQueryControls
                = new ObservableCollection<ScreenQueryControlViewModel>(
                    Enumerable.Range(0, m_ScreenQueryControlCount).Select(
                        n => new ScreenQueryControlViewModel(instPrefix, n))));

            AddChildren(Auxes = new LedSwitchAssignerControlViewModel());
            AddChildren(Stems = new LedSwitchAssignerControlViewModel());
            AddChildren(Masters = new LedSwitchAssignerControlViewModel());
            AddChildren(Channels = new LedSwitchAssignerControlViewModel());
            AddChildren(Vcas = new LedSwitchAssignerControlViewModel());

            // Both page sets get the control count and 36 divided by it in integer division, so
            // the default 16 gives 2; they differ only in the final flag. A count of zero throws
            // DivideByZeroException here.
            Navigation = new BusNavigationViewModel(
                   new[] {
                        new BusPageSetViewModel(
                           m_ScreenQueryControlCount, 
                           36/m_ScreenQueryControlCount, false),
                        new BusPageSetViewModel(
                           m_ScreenQueryControlCount,
                           36/m_ScreenQueryControlCount, true),
                    },
                    10000
                );
                        
            NumFullRegulars = new IntAssignerControlViewModel();
            NumDryRegulars = new IntAssignerControlViewModel();

            m_queriedPathControl = new EventAssignerControl(instPrefix + "QueryManager.QueriedPath"
                , AssignerRegularity.AssignerRegularityPhysicalControl, 0, 0);
            // The handler is attached before the control is assigned by name to its in-processor
            // function, so it is already in place for any display update that the assignment
            // produces.
            m_queriedPathControl.DisplayChanged 
                += QueriedPathChanged;
            Assigner.TheAssigner.AssignByName(
                                m_queriedPathControl, 
                                instPrefix + "QueryManager.QueriedPathFunc", 
                                AssignerRegularity.AssignerRegularityPhysicalControl, 0, 0, 
                                AssignerFunctionLocation.AssignerFunctionLocationInProcessor);

            PathFader = new PathFader(instPrefix + "Queried");
            AddChildren(PathFader);
        } // ctor()

        public BusNavigationViewModel Navigation { get; private set; }

        public LedSwitchAssignerControlViewModel Auxes { get; private set; }
        public LedSwitchAssignerControlViewModel Stems { get; private set; }
        public LedSwitchAssignerControlViewModel Masters { get; private set; }
        public LedSwitchAssignerControlViewModel Channels { get; private set; }
        public LedSwitchAssignerControlViewModel Vcas { get; private set; }
        public ObservableCollection<ScreenQueryControlViewModel> ScreenQueryControls { get; private set; }
        public IntAssignerControlViewModel NumFullRegulars { get; private set; }
        public IntAssignerControlViewModel NumDryRegulars { get; private set; }

        public PathFader PathFader { get; private set; }

        public int FullRegularCount {
            get { return m_fullRegularCount; }
            set {
                // Only an actual change stores the value and raises PropertyChanged, so a repeated
                // equal value from the assigner control is silent.
                if (m_fullRegularCount == value) return;
                m_fullRegularCount = value;
                OnPropertyChanged("FullRegularCount");
            }
        }

        public int DryRegularCount {
            get { return m_dryRegularCount; }
            set {
                if (m_dryRegularCount == value) return;
                m_dryRegularCount = value;
                OnPropertyChanged("DryRegularCount");
            }
        }

        public override void Load() {
            base.Load();

            // Navigation loads in System scope with regular 1, matching the group assignments
            // below.
            using (var scope = new AssignerScope {
                    Regularity = AssignerRegularity.System, Regular = 1
                }) 
                scope.ExtendAndLoad(
                    new Dictionary<string, ILoadsInAssignerScope> {
                        {m_instPrefix + "Navigation.", Navigation},
                    });

            // Builds the count and selector controls under the "ScreenQueryControls." prefix, each
            // paired with the name it is built under. The IntValueChanged handlers are attached
            // only after the controls are built.
            using (var scope = new AssignerScope {
                    Regularity = AssignerRegularity.AssignerRegularityGlobal,
                    Regular = 0, Index = 0, NamePrefix = m_instPrefix + "ScreenQueryControls."
                }) {
                scope.BuildAssignerControls(
                    new Dictionary<IBuildsAssignerControl, string> {
                        {NumFullRegulars, "FullRegularCount"},
                        {NumDryRegulars, "DryRegularCount"},
                        {Auxes, "SelectAux"},
                        {Stems, "SelectStem"},
                        {Masters, "SelectMaster"},
                        {Channels, "SelectChannel"},
                        {Vcas, "SelectVca"},
                    });

                NumFullRegulars.IntValueChanged += FullRegularCountChanged;
                NumDryRegulars.IntValueChanged += DryRegularCountChanged;
            }


            // Loads the scoped children under a separate prefix that ends with the collection's
            // name, giving the prefix plus "ScreenQueryControlsSwapPoint.ScreenQueryControls.".
            using (var scope = new AssignerScope {
                    Regularity = AssignerRegularity.AssignerRegularityGlobal,
                    Regular = 0, Index = 0,
                    NamePrefix = m_instPrefix + "ScreenQueryControlsSwapPoint."
                        + nameof(ScreenQueryControls) + "."
                })
                LoadAllScopedChildren(scope);

            // Uses System scope with regular 1, like Navigation. The control group name carries
            // the instance prefix, but the function group name is shared.
            Singleton<GroupManager>.Instance.Assign( new ControlGroupId(m_instPrefix + "TabletScreenQueryControls",
                    AssignerRegularity.System, 1, 0),
                new FunctionGroupId("TabletScreenQueryFunctions", AssignerRegularity.System, 1, 0));
        } // Load()

        private void FullRegularCountChanged(object sender, System.EventArgs e) {
            FullRegularCount = NumFullRegulars.IntValue;
        } // FullRegularCountChanged()

        private void DryRegularCountChanged(object sender, System.EventArgs e) {
            DryRegularCount = NumDryRegulars.IntValue;
        } // DryRegularCountChanged()

        private void QueriedPathChanged(object sender, ValueEventArgs e) {
            // A value that is not a regularity/regular pair is ignored and leaves the current
            // fader assignment unchanged.
            var pathArgs = e as RegularityRegularValueEventArgs;
            if (pathArgs == null) return;
            var queriedPathGroup = new ControlGroupId(m_instPrefix + "QueriedPathFader",
                AssignerRegularity.System, 1, 0);

            // A known regularity sends the fader group to that path's functions; for example,
            // regularity R with regular 5 gives PathFaderControlFunctions at (R, 5, 0). An unknown
            // regularity falls back to EmptyQueriedFaderFunctions at ScreenQuery regularity with
            // regular 0.
            if (pathArgs.Regularity != AssignerRegularity.AssignerRegularityUnknown) {
                Singleton<GroupManager>.Instance.Assign(queriedPathGroup,
                    new FunctionGroupId("PathFaderControlFunctions", pathArgs.Regularity,
                    pathArgs.Regular, 0));
            } else {
                Singleton<GroupManager>.Instance.Assign(
                    queriedPathGroup, new FunctionGroupId("EmptyQueriedFaderFunctions",
                    AssignerRegularity.ScreenQuery, 0, 0));
            }
        } // QueriedPathChanged()
    }
}
