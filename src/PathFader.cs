/*
 * View-model for one path fader: a container of child control view-models that are bound to
 * assigner controls on Load. The constructor creates the children. Load opens an assigner scope
 * from the regularity, regular and name prefix fields, then builds each child under a fixed
 * control name. A subclass that changes those protected fields in its constructor therefore
 * changes which controls get bound. UpdateMeterData copies the meter's current levels into
 * MeterData and raises a change notification.
 */
using PRIRORA.NetworkTypes;
using PRIRORA.UIFramework.Assigner;
using PRIRORA.LiveTabletBridge.MVVM.MeterLevelVms;

namespace PRIRORA.LiveTabletBridge
{
    // WARNING: Please do not forget to keep this backend view-model in sync with the front end :)
    //          For every property in this view-model that is bound to by the view, a corresponding one must
    //          be present in the TabletLandscapeRootViewModel.jsx (for React to bind to).

    class PathFader : ContainerViewModel
    {
        /// <summary>
        /// Field initialisers run before the constructor body, so the constructor computes the
        /// regular from this ePath default.
        /// </summary>
        protected AssignerRegularity m_regularity = AssignerRegularity.ePath;
        protected int m_faderRegular;
        protected string m_instancePrefix;

        private double[] m_meterData;

        public PathFader(string instPrefix)
        {
            // The lowest regular of the default regularity; a subclass that changes the regularity
            // must also set this itself.
            m_faderRegular = AssignerRegularityHelper.Min(m_regularity);
            
            // A prefix of "Tab." gives "Tab.PathFader.".
            m_instancePrefix = instPrefix + "PathFader.";

            // Each assignment expression yields the new child, so the property is set and the
            // child registered in one step.
            AddChildren(
                PathName = new LabelDisplayViewModel(),
                MuteSelected = new LedSwitchAssignerControlViewModel(),
                Solo = new LedSwitchAssignerControlViewModel(),
                PathIn = new LedSwitchAssignerControlViewModel(), 
                FaderGain = new SelectableRealAssignerControlData(true), 
                PathColour = new LedAssignerControlViewModel(), 
                Meter = new TabletMeteredSignalFillLevelVm(),
                ChannelType = new LabelDisplayViewModel(),
                ChannelNo = new LabelDisplayViewModel(),
                Format = new LabelDisplayViewModel(),
                SelectionButton = new LedSwitchAssignerControlViewModel());
        }

        // MUTE
        public LedSwitchAssignerControlViewModel MuteSelected { get; private set; }

        // SOLO CONTROL
        public LedSwitchAssignerControlViewModel Solo { get; private set; }

        // GAIN CONTROL - Real Control
        public SelectableRealAssignerControlData FaderGain { get; set; }

        // NAME
        public LabelDisplayViewModel PathName { get; private set; }

        // ChannelType
        public LabelDisplayViewModel ChannelType { get; private set; }

        // ChannelNo
        public LabelDisplayViewModel ChannelNo { get; private set; }

        // Format
        public LabelDisplayViewModel Format { get; private set; }

        // PATH COLOUR
        public LedAssignerControlViewModel PathColour { get; private set; }

        // PATH IN
        public LedSwitchAssignerControlViewModel PathIn { get; private set; }

        // BUTTON THAT HAS BEEN SELECTED
        public LedSwitchAssignerControlViewModel SelectionButton { get; private set; }

        /// <summary>
        /// Raises the change notification on every set, even when the same array is assigned again.
        /// </summary>
        public double[] MeterData
        {
            get { return m_meterData; }
            private set
            {
                m_meterData = value;
                OnPropertyChanged("MeterData");
            }
        }

        public TabletMeteredSignalFillLevelVm Meter { get; private set; }

        #region Public Methods

        public override void Load()
        {
            base.Load();

            // The scope is disposed at the end of the using block, after the children are loaded
            // and their controls are built inside it.
            using (var scope = new AssignerScope { Regularity = m_regularity, Regular = m_faderRegular, NamePrefix = m_instancePrefix })
            {
                LoadAllScopedChildren(scope);
                // Each child is paired with the control name it is built under, for example
                // MuteSelected as "Mute".
                scope.BuildAssignerControls(
                    new System.Collections.Generic.Dictionary<IBuildsAssignerControl, string>
                    {
                        { PathName, "PathName" },
                        { MuteSelected, "Mute" },
                        { Solo, "Solo" },
                        { PathIn, "In" },
                        { FaderGain, "Gain" },
                        { PathColour, "PathColour" },
                        { Meter, "Meter" },
                        { ChannelType, "ChannelType" },
                        { ChannelNo, "ChannelNo" },
                        { Format, "Format" },
                        { SelectionButton, "SelectedBarButton" }
                });
            }
        }

        public void UpdateMeterData()
        {
            // The caretaker registers this method for the "PathProcessingVm.PathFader.MeterData"
            // path, and each call replaces MeterData wholesale.
            MeterData = Meter.GetMeterLevelsAsDoubleArray();
        }

        #endregion
    }
}
