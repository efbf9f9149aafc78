/*
 * Root view model of one tablet bridge instance. It builds the child view models and the assigner
 * groups under one shared instance prefix. It then decides which mix the layer menu shows: the
 * main faders, or an Aux, Stem, Vca or Abvs selection. The four regularity button collections call
 * back into OnNewAuxAssignment, OnNewScreenQueryed and OnChooseInitialAuxSelection, which read
 * AdminMode, UserLayerMode and MixMenuActive to choose between user layers and query layers. Those
 * flags also drive ShowLayerButton, and AdminMode together with FollowsSmallScreen decides whether
 * path selection follows the small screen.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using PRIRORA.LiveTabletBridge.AssignerConfig;
using PRIRORA.LiveTabletBridge.MVVM;
using PRIRORA.LiveTabletBridge.MVVM.PathProcessing;
using PRIRORA.LiveTabletBridge.MVVM.ScreenQuery;
using PRIRORA.NetworkTypes;
using PRIRORA.TabletBridge;
using PRIRORA.UtilsLib;
using PRIRORA.ViewModel.CueAutomation;
using PRIRORA.AssignerGroups;

namespace PRIRORA.LiveTabletBridge
{
    internal class LiveTabletRootVm : BaseRootViewModel
    {
        private readonly LiveTabletBridgeGroupCreator m_groupCreator;

        /// <summary>
        /// Created in Load rather than in the constructor, so it is null until then;
        /// RefreshCurrentSceneDisplayText checks for that.
        /// </summary>
        private CueListDetailsAssignerControl m_cueListDetailsAssignerControl;
        private TabletSelectedPathBlock m_tabletSelectionPathBlock;

        private string m_currentCueDisplayName;
        private bool m_isInFadersView;
        private bool m_isInPathProcessingView;
        /// <summary>
        /// Starts true; ToggleStems flips it and passes the new value to every regularity
        /// collection.
        /// </summary>
        private bool m_channelsFirst = true;
        private bool m_userLayerMode;
        /// <summary>
        /// Starts true because user layer mode starts off; the UserLayerMode setter keeps it the
        /// opposite of that mode.
        /// </summary>
        private bool m_displayAsQueryMode = true;
        private bool m_showLayerButton;
        private bool m_mixMenuActive;
        private string m_currentMixSelectionName;
        private bool m_adminMode;
        /// <summary>
        /// Filled once in the constructor and joined by GetSupportedFeaturesAsString.
        /// </summary>
        private List<string> m_supportedFeatures = new List<string>();
        private bool m_followsSmallScreen;

        public LiveTabletRootVm(int numStrips)
        {
            CompileListOfSupportedFeatures();

            m_groupCreator = new LiveTabletBridgeGroupCreator(numStrips);

            // Every child view model receives the same instance prefix that the group creator uses
            // when it builds the groups below.
            StripsVm = new StripsViewModel(numStrips, m_groupCreator.InstancePrefix);
            AddChildren(StripsVm);

            PathProcessingVm = new PathProcessingRootVm(m_groupCreator.InstancePrefix);
            AddChildren(PathProcessingVm);

            ScreenQueryPage = new ScreenQueryPageVm(m_groupCreator.InstancePrefix, 36);
            AddChildren(ScreenQueryPage);

            LayerMenuVM = new LayerMenu(m_groupCreator.InstancePrefix);
            AddChildren(LayerMenuVM);

            m_tabletSelectionPathBlock = new TabletSelectedPathBlock(m_groupCreator.InstancePrefix);
            // Groups are built only after the selection block exists, because the strip groups are
            // handed that block.
            m_groupCreator.BuildGroups(m_tabletSelectionPathBlock);

            // One collection per regularity, added in the order Aux, Stem, Vca, Abvs. Loops over
            // RegularitySelectors visit them in this order, so where a loop breaks early the
            // earlier collection wins.
            RegularitySelectors = new ObservableCollection<TabletRegularityButtonVmCollection>();

            // All four collections get the same three callbacks and differ only by regularity.
            TabletRegularityButtonVmCollection tabletRegularityAux = new TabletRegularityButtonVmCollection(
                m_groupCreator.InstancePrefix,
                numStrips,
                AssignerRegularity.Aux,
                OnNewAuxAssignment,
                OnNewScreenQueryed,
                OnChooseInitialAuxSelection );
            AddChildren(tabletRegularityAux);
            RegularitySelectors.Add(tabletRegularityAux);

            TabletRegularityButtonVmCollection tabletRegularitySubgroup = new TabletRegularityButtonVmCollection(
                m_groupCreator.InstancePrefix,
                numStrips,
                AssignerRegularity.Stem,
                OnNewAuxAssignment,
                OnNewScreenQueryed,
                OnChooseInitialAuxSelection);
            AddChildren(tabletRegularitySubgroup);
            RegularitySelectors.Add(tabletRegularitySubgroup);

            TabletRegularityButtonVmCollection tabletRegularityVCA = new TabletRegularityButtonVmCollection(
                m_groupCreator.InstancePrefix,
                numStrips,
                AssignerRegularity.Vca,
                OnNewAuxAssignment,
                OnNewScreenQueryed,
                OnChooseInitialAuxSelection);
            AddChildren(tabletRegularityVCA);
            RegularitySelectors.Add(tabletRegularityVCA);

            TabletRegularityButtonVmCollection tabletRegularityDefaultRouting = new TabletRegularityButtonVmCollection(
                m_groupCreator.InstancePrefix,
                numStrips,
                AssignerRegularity.Abvs,
                OnNewAuxAssignment,
                OnNewScreenQueryed,
                OnChooseInitialAuxSelection);
            AddChildren(tabletRegularityDefaultRouting);
            RegularitySelectors.Add(tabletRegularityDefaultRouting);
        }

        public ObservableCollection<TabletRegularityButtonVmCollection> RegularitySelectors { get; private set; }
        public StripsViewModel StripsVm { get; private set; }
        public LayerMenu LayerMenuVM { get; private set; }
        public PathProcessingRootVm PathProcessingVm { get; private set; }
        public ScreenQueryPageVm ScreenQueryPage { get; private set; }

        /// <summary>
        /// Unlike the other setters, this one raises PropertyChanged even when the value is
        /// unchanged; RefreshCurrentSceneDisplayText compares before assigning.
        /// </summary>
        public string CurrentCueDisplayName
        {
            get
            {
                return m_currentCueDisplayName;
            }
            set
            {
                m_currentCueDisplayName = value;
                OnPropertyChanged("CurrentCueDisplayName");
            }
        }

        /// <summary>
        /// The three OnSwitchedTo methods set this and IsInPathProcessingView together, leaving at
        /// most one of them true.
        /// </summary>
        public bool IsInFadersView
        {
            get { return m_isInFadersView; }
            set
            {
                if (m_isInFadersView == value)
                {
                    return;
                }

                m_isInFadersView = value;
                OnPropertyChanged("IsInFadersView");
            }
        }

        public bool IsInPathProcessingView
        {
            get { return m_isInPathProcessingView; }
            set
            {
                if (m_isInPathProcessingView == value)
                {
                    return;
                }

                m_isInPathProcessingView = value;
                OnPropertyChanged("IsInPathProcessingView");
            }
        }
        
        public bool ChannelsFirst
        {
            get { return m_channelsFirst; }
            private set
            {
                if (Equals(value, m_channelsFirst))
                {
                    return;
                }
                m_channelsFirst = value;
                OnPropertyChanged("ChannelsFirst");
            }
        }

        /// <summary>
        /// A change also sets DisplayAsQueryMode to the opposite value, before this property's own
        /// notification fires, and then recomputes ShowLayerButton.
        /// </summary>
        public bool UserLayerMode
        {
            get { return m_userLayerMode; }
            private set
            {
                if (Equals(value, m_userLayerMode))
                {
                    return;
                }
                m_userLayerMode = value;
                DisplayAsQueryMode = !m_userLayerMode;
                OnPropertyChanged("UserLayerMode");

                UpdateLayerMenuButton();
            }
        }

        public bool DisplayAsQueryMode
        {
            get { return m_displayAsQueryMode; }
            private set
            {
                if (Equals(value, m_displayAsQueryMode))
                {
                    return;
                }
                m_displayAsQueryMode = value;
                OnPropertyChanged("DisplayAsQueryMode");
            }
        }

        public bool ShowLayerButton
        {
            get { return m_showLayerButton; }
            private set
            {
                if (Equals(value, m_showLayerButton))
                {
                    return;
                }
                m_showLayerButton = value;
                OnPropertyChanged("ShowLayerButton");
            }
        }
        
        /// <summary>
        /// A change recomputes ShowLayerButton and then passes the new state to the layer menu.
        /// </summary>
        public bool MixMenuActive
        {
            get { return m_mixMenuActive; }
            private set
            {
                if (Equals(value, m_mixMenuActive))
                {
                    return;
                }
                m_mixMenuActive = value;
                OnPropertyChanged("MixMenuActive");

                UpdateLayerMenuButton();
                LayerMenuVM.UpdateMixMenuState(m_mixMenuActive);
            }
        }
        
        /// <summary>
        /// Raises a change notification on every assignment, even when the name is the same.
        /// </summary>
        public string CurrentMixSelectionName
        {
            get { return m_currentMixSelectionName; }
            private set
            {
                m_currentMixSelectionName = value;
                OnPropertyChanged("CurrentMixSelectionName");
            }
        }

        /// <summary>
        /// A change recomputes ShowLayerButton and reapplies small-screen following, which depends
        /// on admin mode. SetAdminMode also turns user layers off when admin mode ends.
        /// </summary>
        public bool AdminMode
        {
            get { return m_adminMode; }
            set
            {
                if (Equals(value, m_adminMode))
                {
                    return;
                }
                m_adminMode = value;
                OnPropertyChanged("AdminMode");

                UpdateLayerMenuButton();
                OnFollowSmallScreenChanged();
            }
        }

        /// <summary>
        /// Changed only through ToggleFollowSmallScreen. The value passed to path processing is
        /// combined with AdminMode.
        /// </summary>
        public bool FollowsSmallScreen
        {
            get { return m_followsSmallScreen; }
            private set
            {
                if (Equals(value, m_followsSmallScreen))
                {
                    return;
                }
                m_followsSmallScreen = value;
                OnPropertyChanged("FollowsSmallScreen");

                OnFollowSmallScreenChanged();
            }
        }

        public override void Load()
        {
            base.Load();

            // The control id is the instance prefix plus "CueListDetails", so each bridge instance
            // watches its own cue list control. Its CurrentCueChanged event refreshes the
            // displayed cue name.
            m_cueListDetailsAssignerControl = new CueListDetailsAssignerControl(m_groupCreator.InstancePrefix + "CueListDetails", AssignerRegularity.X, 1, 0);
            m_cueListDetailsAssignerControl.CurrentCueChanged += CurrentMainCueChanged;
            // Binds this instance's prefixed automation control group to the "AutomationFunctions"
            // function group, whose id carries no instance prefix.
            Singleton<GroupManager>.Instance.Assign(new ControlGroupId(m_groupCreator.InstancePrefix + "AutomationControls", AssignerRegularity.Automation, 0, 0), new FunctionGroupId("AutomationFunctions", AssignerRegularity.Snapshot, 0, 0));
        }

        public void CurrentMainCueChanged(object sender, System.EventArgs e)
        {
            RefreshCurrentSceneDisplayText();
        }

        /// <summary>
        /// The text is the cue number, a space, then the scene name: cue 12 with scene "Intro"
        /// gives "12 Intro". Outside admin mode, before Load, or with no current cue, the text is
        /// empty.
        /// </summary>
        private void RefreshCurrentSceneDisplayText()
        {
            string text;
            if (AdminMode)
            {
                if (m_cueListDetailsAssignerControl != null && m_cueListDetailsAssignerControl.CurrentCue != null)
                {
                    text = m_cueListDetailsAssignerControl.CurrentCue.Number + " " + m_cueListDetailsAssignerControl.CurrentCue.SceneName;
                }
                else
                {
                    text = "";
                }
            }
            else
            {
                text = "";
            }

            // Assigns only on a change, so listeners are not notified again for identical text.
            if (CurrentCueDisplayName != text)
            {
                CurrentCueDisplayName = text;
            }
        }

        private void ShowMainFaders()
        {
            // We have to check if the mix menu is not selected because some UI updates would clear it for no reason
            if (!MixMenuActive)
            {
                LayerMenuVM.ShowMainFaders();
            }
        }

        /// <summary>
        /// Shown only in admin mode, and then only when user layers are on or the mix menu is
        /// closed. Admin mode with the mix menu open and user layers off hides it.
        /// </summary>
        private void UpdateLayerMenuButton()
        {
            ShowLayerButton = m_adminMode && (UserLayerMode || !MixMenuActive);
        }

        /// <summary>
        /// In admin mode with the mix menu closed, assignments that do not come from the main
        /// faders are ignored entirely. Otherwise the metadata reaches the strip assigner only
        /// outside admin user-layer mode, and the bank buttons are refreshed in every case that
        /// gets past the first check.
        /// </summary>
        public void OnNewAuxAssignment(List<LayerData> metadata, AssignerRegularity functionRegularity, int indexOfAux, bool isFromMainFaders = false)
        {
            if (AdminMode && (!MixMenuActive) && (!isFromMainFaders))
            {
                return;
            }

            if (!UserLayerMode || !AdminMode)
            {
                LayerMenuVM.StripAssigner.UpdateMetaData(metadata, functionRegularity, indexOfAux, !isFromMainFaders);
            }

            LayerMenuVM.UpdateBankButtons();
        }

        /// <summary>
        /// Resets the layer menu flags first. In admin user-layer mode the mix is shown with user
        /// layers, otherwise with the query metadata. Every collection is then told the new
        /// selection.
        /// </summary>
        public void OnNewScreenQueryed(List<LayerData> metadata, AssignerRegularity functionRegularity, int indexOfAux, bool isFromMainFaders = false)
        {
            LayerMenuVM.ResetLayerMenuFlags();
            if (UserLayerMode && AdminMode)
            {
                LayerMenuVM.StripAssigner.ShowMix_WithUserLayers(functionRegularity, indexOfAux, !isFromMainFaders);
            }
            else
            {
                LayerMenuVM.StripAssigner.ShowMix_WithQueryLayers(metadata, functionRegularity, indexOfAux, !isFromMainFaders);
            }

            foreach(TabletRegularityButtonVmCollection regularitySet in RegularitySelectors)
            {
                regularitySet.SelectionChanged(functionRegularity, indexOfAux);

                // An index of 0 never reaches UpdateCurrentMixSelectionName, so
                // CurrentMixSelectionName is left as it was.
                if (regularitySet.TargetContent == functionRegularity && indexOfAux > 0)
                {
                    UpdateCurrentMixSelectionName(regularitySet, indexOfAux);
                }
            }

            // Outside admin user-layer mode, the layer menu is reset through OnNewBankSelected(0,
            // 0) before the bank buttons refresh.
            if (!UserLayerMode || !AdminMode)
            {
                LayerMenuVM.OnNewBankSelected(0, 0);
            }

            LayerMenuVM.UpdateBankButtons();
        }

        /// <summary>
        /// Turning admin mode off while user layers are on calls ToggleUserLayers, which forces
        /// UserLayerMode to false when not in admin mode.
        /// </summary>
        public void SetAdminMode(bool isAdminMode)
        {
            AdminMode = isAdminMode;
            if (!AdminMode && UserLayerMode)
            {
                ToggleUserLayers();
            }
        }

        /// <summary>
        /// The name is reset to "Main" first and may then be replaced. In admin mode with the mix
        /// menu open, the first collection whose MakeSelection accepts the index names the mix
        /// using regular + 1. For example, regular 0 looks up the button whose Regular is 1.
        /// </summary>
        public void OnChooseInitialAuxSelection(AssignerRegularity regularity, int regular)
        {
            CurrentMixSelectionName = "Main";

            if (AdminMode)
            {
                // If the last selected mix is the main, then reopen the main faders
                if (!MixMenuActive)
                {
                    ShowMainFaders();
                }
                // Otherwise, open the last selected mix
                else
                {
                    foreach (TabletRegularityButtonVmCollection regularitySet in RegularitySelectors)
                    {
                        if (regularitySet.MakeSelection(regular, AdminMode))
                        {
                            UpdateCurrentMixSelectionName(regularitySet, regular + 1);
                            break;
                        }
                    }
                }
            }
            else
            {
                // Outside admin mode, a selection that fails CanAssignRegularityRegular stops this
                // instance's server and returns without refreshing the cue name.
                if (!CanAssignRegularityRegular(regularity, regular))
                {
                    App.StopServerByLiveTabletRootVm(this);
                    return;
                }

                ShowMainFaders();
                // Only the first collection whose TargetContent matches the regularity receives
                // the selection.
                foreach (TabletRegularityButtonVmCollection regularitySet in RegularitySelectors)
                {
                    if (regularitySet.TargetContent == regularity)
                    {
                        regularitySet.MakeSelection(regular, AdminMode);
                        break;
                    }
                }
            }

            RefreshCurrentSceneDisplayText();
        }

        /// <summary>
        /// Admin mode allows any selection. Otherwise a collection of that regularity needs at
        /// least regular active paths, so regular 4 needs four or more. Regular 0 passes whenever a
        /// matching collection exists, even one with no paths.
        /// </summary>
        public bool CanAssignRegularityRegular(AssignerRegularity regularity, int regular)
        {
            if (AdminMode)
            {
                return true;
            }
            else
            {
                foreach (TabletRegularityButtonVmCollection regularitySet in RegularitySelectors)
                {
                    if (regularitySet.TargetContent == regularity && regularitySet.ActivePathRegulars.Count >= regular)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        public void ToggleStems()
        {
            ChannelsFirst = !ChannelsFirst;

            foreach (TabletRegularityButtonVmCollection regularitySet in RegularitySelectors)
            {
                regularitySet.OnChannelPriorityChanged(ChannelsFirst);
            }
        }

        public void ToggleUserLayers()
        {
            // The flip comes before the admin check. Outside admin mode, user layers can briefly
            // turn on before being forced off, which fires change notifications both ways.
            UserLayerMode = !UserLayerMode;

            if (!AdminMode)
            {
                UserLayerMode = false;
                return;
            }

            // Entering user layers shows the main faders. Leaving them while the mix menu is open
            // re-sends a press to the first selected bus button, searching the collections in
            // order.
            if (UserLayerMode && AdminMode)
            {
                LayerMenuVM.ShowMainFaders();
            }
            else
            {
                if (MixMenuActive)
                {
                    bool active = false;
                    foreach (TabletRegularityButtonVmCollection regularitySet in RegularitySelectors)
                    {
                        foreach (TabletRegularityButtonViewModel button in regularitySet.ActivePathRegulars)
                        {
                            // active holds the state of the last button checked. After the inner
                            // loop it is true only if a selected button was found and pressed,
                            // which stops the outer loop.
                            active = button.BusSelect.Selected;
                            if (button.BusSelect.Selected)
                            {
                                button.BusSelect.SendPress();
                                break;
                            }
                        }
                        if (active)
                        {
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing outside admin mode. Closing the menu shows the main faders. Opening it
        /// re-presses the first selected bus button and, if none is selected, falls back to
        /// OnChooseInitialAuxSelection.
        /// </summary>
        public void ToggleMixMenu()
        {
            if (AdminMode)
            {
                bool wasMixSelected = MixMenuActive;
                MixMenuActive = !MixMenuActive;

                if (!MixMenuActive && wasMixSelected)
                {
                    ShowMainFaders();
                }
                else
                {
                    bool active = false;
                    foreach (TabletRegularityButtonVmCollection regularitySet in RegularitySelectors)
                    {
                        foreach (TabletRegularityButtonViewModel button in regularitySet.ActivePathRegulars)
                        {
                            active = button.BusSelect.Selected;
                            if (active)
                            {
                                button.BusSelect.SendPress();
                                break;
                            }
                        }
                        if (active)
                        {
                            break;
                        }
                    }

                    if (!active)
                    {
                        // The menu is now open in admin mode, so this call takes the MakeSelection
                        // branch with regular 0, and the first collection that accepts it names
                        // the mix after its button with Regular 1.
                        OnChooseInitialAuxSelection(AssignerRegularity.None, 0);
                    }
                }
            }
        }

        public void OnSwitchedToFadersView()
        {
            IsInFadersView = true;
            IsInPathProcessingView = false;
        }

        public void OnSwitchedToPathProcessingView()
        {
            // With no path selected, the first strip's selection button is pressed before the view
            // switches. If that strip is not a StripViewModel, the cast yields null and no press
            // is sent.
            if (!PathProcessingVm.HasSelectedPath())
            {
                var stripVm = StripsVm.Strips[0] as StripViewModel;
                stripVm?.SelectionButton.SendPress();
            }

            IsInFadersView = false;
            IsInPathProcessingView = true;
        }

        public void OnSwitchedToSettingsView()
        {
            IsInFadersView = false;
            IsInPathProcessingView = false;
        }

        public void ToggleFollowSmallScreen()
        {
            FollowsSmallScreen = !FollowsSmallScreen;
        }

        /// <summary>
        /// Small-screen following takes effect only when both FollowsSmallScreen and AdminMode are
        /// true; this runs when either of them changes.
        /// </summary>
        public void OnFollowSmallScreenChanged()
        {
            PathProcessingVm.SetFollowsSmallScreen(FollowsSmallScreen && AdminMode);
            m_tabletSelectionPathBlock.SwitchSelectedPathBase(FollowsSmallScreen && AdminMode);
        }

        /// <summary>
        /// Searches the collection's active buttons in order for one whose Regular equals regular.
        /// If none matches, the name stays unchanged.
        /// </summary>
        void UpdateCurrentMixSelectionName(TabletRegularityButtonVmCollection regularitySelector, int regular)
        {
            foreach(TabletRegularityButtonViewModel regularitySelection in regularitySelector.ActivePathRegulars)
            {
                if (regularitySelection.RegularityRegular.Regular == regular)
                {
                    CurrentMixSelectionName = regularitySelection.PathName.LabelDisplayText;
                    break;
                }
            }
        }


        void CompileListOfSupportedFeatures()
        {
            m_supportedFeatures.Add("SelectionCanFollowConsole");
            m_supportedFeatures.Add("FadersUseEffectiveValues");
            m_supportedFeatures.Add("DynamicsHaveDuckMode");
            m_supportedFeatures.Add("DynamicEQV2");
            m_supportedFeatures.Add("FadersHaveSoloButton");
        }

        /// <summary>
        /// Joins the feature names with semicolons and no trailing separator, for example
        /// "SelectionCanFollowConsole;FadersUseEffectiveValues;…".
        /// </summary>
        public override string GetSupportedFeaturesAsString()
        {
            return string.Join(";", m_supportedFeatures.ToArray());
        }
    }
}
