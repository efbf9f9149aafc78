/*
 * Drives one bank-select strip: a single LED bank button plus one fader strip per
 * LayerDataListener.NumberOfStrips, all registered as children of a container view model. The
 * constructor builds the button's assigner control under a BankSelect scope and binds it to a
 * BankSelectionFunction, which holds the selection state and lights the LED. Update pushes layer
 * and selection state from a StripGroupAssigner into that function, then calls UpdateDisplay.
 * UpdateDisplay maps each fader to the bank's functions and builds the bank's display name. Input
 * flows the other way: a switch press reaches BankSelectionFunction.Input, which marks the bank
 * selected and reports it through the supplied delegate.
 */
namespace PRIRORA.LiveTabletBridge.MVVM
{
    using System.Collections.Generic;
    using System.Linq;

    using AssignerLib;

    using AssignerGroups;

    using NetworkTypes;

    using PriroraCommon.Platform.PathNumberMapViewer;
    using UIFramework;
    using UIFramework.Assigner;

    using UtilsLib;
    using GraphicsAssignerLib;

    class BankSelectAssignerControlViewModel : ContainerViewModel
    {
        /// <summary>
        /// Used both as the Regular of the assigner scopes and as a suffix in every control, scope
        /// and function name this strip builds, so each strip's names stay distinct.
        /// </summary>
        private readonly int m_stripIndex;

        private readonly string m_instancePrefix;

        /// <summary>
        /// Owns the selected and enabled state of the bank button; every public update in this view
        /// model goes through it.
        /// </summary>
        private BankSelectionFunction m_bankFunc;

        public BankSelectAssignerControlViewModel(int stripIdx, string instPrefix, int layerIndex, int bankIndex, BankSelectionFunction.BankSelectedDelegate bankSelDelegate)
        {
            m_stripIndex = stripIdx;
            m_instancePrefix = instPrefix;

            // The button is created and added as a child before its assigner control is built
            // below, so it takes part in Load through LoadAllScopedChildren.
            AddChildren(BankButton = new LedSwitchAssignerControlViewModel());

            FaderStrips = new List<BankButtonFaderStrip>();

            for (int i = 0; i < LayerDataListener.NumberOfStrips; i++)
            {
                // Banks are numbered five per layer from one, so layer 1 bank 2 gives 1*5+2+1 = 8
                // for every fader strip of this bank.
                FaderStrips.Add(new BankButtonFaderStrip(m_instancePrefix, layerIndex * 5 + bankIndex + 1, i));
                
                AddChildren(FaderStrips.Last());
            }

            // The scope is disposed right after the button control is built; the button's id must
            // exist before AssignById below uses it.
            using (var parentScope = new AssignerScope { Regularity = AssignerRegularity.BankSelect, Regular = m_stripIndex })
            {
                BankButton.BuildAssignerControl(parentScope, m_instancePrefix + "BankControl" + m_stripIndex + ".BankButton");
            }
            // The function gets regularity BankSelectButton with this strip's index as its Regular
            // and index 0, and keeps the layer and bank it stands for so it can compare them with
            // the current selection.
            m_bankFunc = new BankSelectionFunction(m_instancePrefix + "bankfunc" + m_stripIndex,
                                                    AssignerRegularity.BankSelectButton,
                                                    m_stripIndex,
                                                    0,
                                                    layerIndex,
                                                    bankIndex,
                                                    bankSelDelegate);

            // Binds the button control to the bank function, so a press on the button is delivered
            // to the function.
            Assigner.TheAssigner.AssignById(
                    BankButton.ControlId,
                    AssignerControlLocation.DomainController,
                    m_bankFunc.Id,
                    AssignerFunctionLocation.DomainFunction);
        }

        public List<BankButtonFaderStrip> FaderStrips { get; set; }

        public LedSwitchAssignerControlViewModel BankButton { get; private set; }

        private InputValidity m_inputValid;
        /// <summary>
        /// PropertyChanged is raised only when the value really changes; UpdateDisplay sets it on
        /// every call.
        /// </summary>
        public InputValidity InputValid
        {
            get { return m_inputValid; }
            set
            {
                if (m_inputValid == value) return;
                m_inputValid = value;
                OnPropertyChanged("InputValid");
            }
        }

        public override void Load()
        {
            base.Load();

            // Children load inside a Console scope extended by the same prefix and BankControls
            // name that UpdateDisplay uses for its fader control groups.
            using (var parentScope = new AssignerScope { Regularity = AssignerRegularity.Console, Regular = m_stripIndex })
            using (var scope = parentScope.Extend(m_instancePrefix + "BankControls" + m_stripIndex))
            {
                LoadAllScopedChildren(scope);
            }
        }

        public void UpdateBankButtons()
        {
            foreach(var fader in FaderStrips)
            {
                // Null entries in FaderStrips are skipped.
                fader?.UpdateMeter();
            }
            
        }

        private string m_bankDisplayName;

        public string BankDisplayName
        {
            get { return m_bankDisplayName; }
            set
            {
                if (m_bankDisplayName == value) return;
                m_bankDisplayName = value;
                OnPropertyChanged("BankDisplayName");
            }
        }

        /// <summary>
        /// bankIndex is a flat index over all banks, five per layer. For each fader strip, the
        /// bank's regular at the same position is assigned to that fader's control group, or the
        /// group is cleared when it holds nothing. The bank's own name is used when set; otherwise
        /// a name is built from display numbers. InputValid ends Open when at least one fader has
        /// an assignment.
        /// </summary>
        public void UpdateDisplay(List<LayerData> metadata, RegularAndRegularity activeRegularity, int bankIndex)
        {
            // Needs enough layers for the flat index: with 2 layers there are 10 banks, so index 9
            // passes and index 10 returns without changing anything.
            if(metadata == null || metadata.Count*5 < bankIndex + 1)
            {
                return;
            }

            // For example, index 7 gives layer 1, bank 2.
            var selectedLayer = bankIndex / 5;
            var selectedBank = bankIndex % 5;

            bool anyAssignments = false;

            for (int i = 0; i < FaderStrips.Count; i++)
            {
                // Reads the regular at position i for each fader, so the bank's Regulars list
                // needs at least FaderStrips.Count entries.
                var regularity = metadata[selectedLayer].Banks[selectedBank].Regulars[i].Regularity;
                var regular = metadata[selectedLayer].Banks[selectedBank].Regulars[i].Regular;

                // With no active mix regularity the function group name is just
                // BankButtonFunctions; otherwise the regularity name is appended.
                var activeRegularString = activeRegularity.Regularity == AssignerRegularity.None ? "" : activeRegularity.Regularity.ToString();

                FunctionGroupId funGroup = null;

                if (regularity != AssignerRegularity.None)
                {
                    anyAssignments = true;
                    // Only a fader with a real regularity makes anyAssignments true.
                    funGroup = new FunctionGroupId("BankButtonFunctions" + activeRegularString, regularity, regular, activeRegularity.Regular);
                }

                var controlGroup = new ControlGroupId(
                    m_instancePrefix + "BankControls" + m_stripIndex + "Fader" + i,
                    AssignerRegularity.Path,
                    1,
                    0);

                if (funGroup != null)
                {
                    Singleton<GroupManager>.Instance.Assign(
                        controlGroup,
                        funGroup);
                }
                else
                {
                    // Faders with no regular get their control group cleared, so a previous bank's
                    // assignment does not stay on them.
                    Singleton<GroupManager>.Instance.AssignNoFunctions(controlGroup);
                }
            }

            var nameString = metadata[selectedLayer].Banks[selectedBank].BankDisplayName != null ? metadata[selectedLayer].Banks[selectedBank].BankDisplayName : "";
            // A null or empty bank name falls through to a name built from the bank's assigned
            // regulars.
            if (nameString.Length == 0)
            {
                // Groups display numbers by regularity so that each regularity's label is written
                // once.
                var displayMap = new Dictionary<AssignerRegularity, List<int>>();

                if (metadata.Count > selectedLayer && metadata[selectedLayer].Banks.Count > selectedBank)
                {
                    var numRegulars = metadata[selectedLayer].Banks[selectedBank].Regulars.Count;
                    for (int i = 0; i < numRegulars; i++)
                    {
                        var regularity = metadata[selectedLayer].Banks[selectedBank].Regulars[i].Regularity;
                        var regular = metadata[selectedLayer].Banks[selectedBank].Regulars[i].Regular;

                        if (regularity != AssignerRegularity.None)
                        {
                            int? displayNumber = PathNumMapViewer.TheViewer.GetDisplayNumber(
                                metadata[selectedLayer].Banks[selectedBank].Regulars[i].Regularity,
                                regular);
                            // The first number for a regularity creates its list; later ones are
                            // added to it.
                            if (displayMap.ContainsKey(regularity))
                            {
                                List<int> list;
                                displayMap.TryGetValue(regularity, out list);
                                list?.Add(displayNumber.Value);
                            }
                            else
                            {
                                displayMap.Add(metadata[selectedLayer].Banks[selectedBank].Regulars[i].Regularity, new List<int>(){displayNumber.Value});
                            }
                        }
                    }
                }

                var first = true;

                foreach (var pair in displayMap)
                {
                    if (!first)
                    {
                        nameString += ", ";
                    }

                    // Groups are separated by ", ", and each one starts with the regularity's
                    // label and a space.
                    nameString += pair.Key.Label() + " ";

                    first = false;

                    var lastElementInSeries = -1; // Starting as -1 as this is invalid for display numbers
                    var inSeries = false;

                    // Sort the list
                    pair.Value.Sort();

                    // Sorted numbers 1,2,2,3,5 produce "1", then 2 starts a run, the second 2 is
                    // skipped, 3 extends the run, 5 closes it with "-3" and adds ", 5", giving
                    // "1-3, 5".
                    foreach (var channel in pair.Value)
                    {
                        if (channel == lastElementInSeries)
                        {
                            // Duplicate, ignore
                        }
                        else if (lastElementInSeries == -1)
                        {
                            // Start
                            nameString += channel;
                        }
                        else if (channel == lastElementInSeries + 1)
                        {
                            // Only the run flag is set here; the run's end is written once a gap
                            // or the end of the list is reached.
                            inSeries = true;
                        }
                        else
                        {
                            if (inSeries)
                            {
                                nameString += "-" + lastElementInSeries;
                            }

                            nameString += ", " + channel;

                            inSeries = false;
                        }

                        lastElementInSeries = channel;
                    }

                    // Closes a run that is still open when the list ends, as in 4,5,6 giving
                    // "4-6".
                    if (inSeries)
                    {
                        nameString += "-" + lastElementInSeries;
                    }
                }
            }

            BankDisplayName = nameString;

            // Closed when none of the fader positions holds a regular, even if the name was built
            // from regulars beyond FaderStrips.Count.
            InputValid = anyAssignments ? InputValidity.Open : InputValidity.Closed;
        }

        /// <summary>
        /// Pushes a selection made elsewhere into the function, which relights this button's LED if
        /// it now matches.
        /// </summary>
        public void BankSelectionChanged(int layerIndex, int bankIndex)
        {
            m_bankFunc.SelectionChanged(layerIndex, bankIndex);
        }

        /// <summary>
        /// The order matters: the active-layer flag and selection are refreshed first, then
        /// enablement from bank content, then the display. The function's Regular minus one is used
        /// as the flat bank index, so a Regular of 1 shows layer 0, bank 0.
        /// </summary>
        public void Update(StripGroupAssigner assigner)
        {
            m_bankFunc.SetIsCurrentDisplayLayerActiveLayer(assigner.IsDisplayingActiveLayer());
            m_bankFunc.UpdateSelection();
            m_bankFunc.SetEnabled(assigner.BankHasContentByRegular(m_bankFunc.Regular));
            UpdateDisplay(assigner.DisplayedLayerMetaData, assigner.GetSelectedMixRegularityRegular(),m_bankFunc.Regular-1);
        }

        public void ActivateThis()
        {
            // Sends a press through the button, which the constructor bound to the bank function.
            BankButton.SendPress();
        }
    }
}

namespace PRIRORA.LiveTabletBridge.MVVM
{
    using System;
    using NetworkTypes;
    using AssignerLib;

    /// <summary>
    /// Assigner function behind one bank button. It knows which layer and bank it stands for,
    /// tracks the current selection and the active-layer flag, and lights its LED only when all
    /// three agree.
    /// </summary>
    internal class BankSelectionFunction : AssignerFunction
    {
        public delegate void BankSelectedDelegate(int layerIndex, int bankIndex);

        private BankSelectedDelegate m_onBankSelected;

        private bool m_selected;

        private int m_selectedLayer;
        private int m_selectedBank;

        /// <summary>
        /// Starts false, so no button lights until SetIsCurrentDisplayLayerActiveLayer reports
        /// true.
        /// </summary>
        private bool m_isOnActiveLayer;

        private readonly int m_bankIndex;
        private readonly int m_layerIndex;

        public BankSelectionFunction(
                string name,
                AssignerRegularity regularity, int regular, int index,
                int layerIndex, int bankIndex,
                BankSelectedDelegate bankSelDelegate)
            : base(name, regularity, regular, index, DisplayAs.SwitchOrTally, LedValueEventArgs.Off, InputValidity.Open, OutputValidity.Open, DisplayUnits.Dimension, LedColourType.Off, true)
        {
            m_onBankSelected = bankSelDelegate;

            m_selected = false;
            m_bankIndex = bankIndex;
            m_layerIndex = layerIndex;

            // Selection starts at the first layer and bank until the first SelectionChanged call.
            m_selectedBank = 0;
            m_selectedLayer = 0;
        }

        /// <summary>
        /// The selected look is a steady grey LED.
        /// </summary>
        private static readonly LedValueEventArgs s_ledOnArgs = LedValueEventArgs.Create(LedStatus.Steady, LedColourType.Grey, LedColourType.Off);

        private static readonly LedValueEventArgs s_ledOffArgs = LedValueEventArgs.Off;

        internal bool Selected
        {
            get
            {
                return m_selected;
            }

            set
            {
                // Displays are updated only on a change, so repeated UpdateSelection calls send
                // nothing new.
                if (m_selected == value)
                {
                    return;
                }

                m_selected = value;

                if (value)
                {
                    SendToDisplays(s_ledOnArgs);
                }
                else
                {
                    SendToDisplays(s_ledOffArgs);
                }
            }
        }

        /// <summary>
        /// Changes only the layer; the bank recorded earlier is kept.
        /// </summary>
        public void SelectedLayerChanged(int layerIndex)
        {
            m_selectedLayer = layerIndex;
            UpdateSelection();
        }

        public void LayerInFocusChanged(int layerIndex)
        {
            // The index is ignored; only the selection is recomputed from the stored state.
            UpdateSelection();
        }

        public void SelectionChanged(int layerIndex, int bankIndex)
        {
            m_selectedLayer = layerIndex;
            m_selectedBank = bankIndex;
            UpdateSelection();
        }

        public void SetIsCurrentDisplayLayerActiveLayer(bool isLayerActive)
        {
            m_isOnActiveLayer = isLayerActive;
            UpdateSelection();
        }

        public void UpdateSelection()
        {
            // For example, a button for layer 1 bank 2 lights only when the selection is layer 1,
            // bank 2 and the displayed layer is the active one.
            Selected = m_selectedBank == m_bankIndex && m_selectedLayer == m_layerIndex && m_isOnActiveLayer;
        }

        protected override void Input(ValueEventArgs e)
        {
            // Any switch event selects this bank, whatever value it carries.
            if (e is SwitchValueEventArgs)
            {
                m_selectedBank = m_bankIndex;
                m_selectedLayer = m_layerIndex;
                // Selected is set directly without checking the active-layer flag, so the LED
                // stays lit until the next UpdateSelection recomputes it.
                Selected = true;
                m_onBankSelected?.Invoke(m_layerIndex, m_bankIndex);
            }
        }

        /// <summary>
        /// Closing input validity is how a bank without content is disabled.
        /// </summary>
        public void SetEnabled(bool bEnable)
        {
            if (bEnable)
            {
                SetInputValidity(InputValidity.Open, true);
            }
            else
            {
                SetInputValidity(InputValidity.Closed, true);
            }
        }

        /// <summary>
        /// Replaces the delegate given to the constructor; null is allowed, since Input calls it
        /// through ?.Invoke.
        /// </summary>
        public void SetCallbackDelegate(BankSelectedDelegate bankSelDelegate)
        {
            m_onBankSelected = bankSelDelegate;
        }
    }
}
