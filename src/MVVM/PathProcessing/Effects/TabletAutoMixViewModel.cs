/*
 * Builds the tablet view models for an automix effect: one container holding a gain control, its
 * label, two page switches and twelve numbered bands. Each band holds a title, a weight control, a
 * weight label, in and mute switches and a meter. LoadInScope on the container binds its own
 * controls under fixed ids and then passes the bands to the scope; each band binds its controls
 * under ids that embed its number. UpdateBandMeters walks every band and copies each meter reading
 * into a property that raises change notification.
 */
using System.Collections.Generic;
using System.Linq;
using PRIRORA.LiveTabletBridge.MVVM.MeterLevelVms;
using PRIRORA.MeterSlotsLib;
using PRIRORA.UIFramework.Assigner;

namespace PRIRORA.LiveTabletBridge.MVVM.PathProcessing.Effects
{
    /// <summary>
    /// One numbered automix band; the number is fixed at construction and is what keeps its control
    /// ids apart from those of the other bands.
    /// </summary>
    public class TabletAutoMixBandVm : ContainerViewModel, ILoadsInAssignerScope
    {
        /// <summary>
        /// First band number; BuildBands starts counting here, so bands are numbered from 1 upward.
        /// </summary>
        public const int MinNumber = 1;

        private readonly int m_number;

        public TabletAutoMixBandVm(int number)
        {
            m_number = number;
            // All six controls are created and added as children here, so every dictionary key in
            // LoadInScope is already non-null when the bindings are built.
            AddChildren
            (
                BandTitle = new LabelDisplayViewModel(),
                Weight = new SelectableRealAssignerControlData(),
                WeightDisplay = new LabelDisplayViewModel(),
                In = new LedSwitchAssignerControlViewModel(),
                Mute = new LedSwitchAssignerControlViewModel(),
                BandMeter = new TabletMeteredSignalFillLevelVm()
            );
        }

        public int Number { get { return m_number; } }

        public LabelDisplayViewModel BandTitle { get; private set; }
        public SelectableRealAssignerControlData Weight { get; private set; }
        public LabelDisplayViewModel WeightDisplay { get; private set; }
        public LedSwitchAssignerControlViewModel In { get; private set; }
        public LedSwitchAssignerControlViewModel Mute { get; private set; }
        public TabletMeteredSignalFillLevelVm BandMeter { get; private set; }

        private double[] m_bandMeterValue;

        // Incoming VM array for band meter.
        public double[] BandMeterValue
        {
            get { return m_bandMeterValue; }
            private set
            {
                m_bandMeterValue = value;
                OnPropertyChanged("BandMeterValue");
            }
        }

        public void LoadInScope(AssignerScope assignerScope)
        {
            // Appends the band number to a prefix, so band 3 gets Meter3, Weight3, In3 and Mute3;
            // the title and weight display ids use other patterns, which give C3Title and
            // Weight3Display.
            string BuildNumberedId(string s)
            {
                return $"{s}{Number}";
            }
            
            assignerScope.BuildAssignerControls(new Dictionary<IBuildsAssignerControl, string>
            {
                {BandTitle, $"C{Number}Title"},
                {BandMeter, BuildNumberedId("Meter")},
                {Weight, BuildNumberedId("Weight")},
                {WeightDisplay, $"Weight{Number}Display"},
                {In, BuildNumberedId("In")},
                {Mute, BuildNumberedId("Mute")},
            });

            BandMeter.SetMeterDisplayType(MeterDisplayType.AutomixBandFill);
        }

        /// <summary>
        /// Replaces the array on every call and raises change notification even when the readings
        /// have not changed.
        /// </summary>
        public void UpdateBandMeterValue()
        {
            BandMeterValue = BandMeter.GetMeterLevelsAsDoubleArray();
        }
    }

    public class TabletAutoMixViewModel : ContainerViewModel, ILoadsInAssignerScope
    {
        private int m_numberOfTabletBands;

        // constructor
        public TabletAutoMixViewModel()
        {
            // Fixed at twelve here; the band array is built once from this count, and nothing in
            // this class rebuilds it.
            m_numberOfTabletBands = 12;

            AddChildren
            (
                Gain = new SelectableRealAssignerControlData(),
                GainLabel = new LabelDisplayViewModel(),
                Page1 = new LedSwitchAssignerControlViewModel(),
                Page2 = new LedSwitchAssignerControlViewModel()
            );

            AddChildren(Bands = BuildBands(m_numberOfTabletBands));
        }

        public TabletAutoMixBandVm[] Bands { get; private set; }

        public SelectableRealAssignerControlData Gain { get; private set; }
        public LabelDisplayViewModel GainLabel { get; private set; }
        public LedSwitchAssignerControlViewModel Page1 { get; private set; }
        public LedSwitchAssignerControlViewModel Page2 { get; private set; }

        /// <summary>
        /// Range(1, count) yields 1 to count, so a count of 12 gives bands numbered 1 to 12 and a
        /// count of 0 gives an empty array.
        /// </summary>
        private static TabletAutoMixBandVm[] BuildBands(int count)
        {
            return Enumerable.Range(TabletAutoMixBandVm.MinNumber, count).Select(bandNumber => 
                new TabletAutoMixBandVm(bandNumber)).ToArray();
        }

        public virtual void LoadInScope(AssignerScope assignerScope)
        {
            assignerScope.BuildAssignerControls(new Dictionary<IBuildsAssignerControl, string>
            {
                {Gain, "Gain"},
                {GainLabel, "GainDisplay"},
                {Page1, "Group1"},
                {Page2, "Group2"}
            });
            // The shared controls are bound first; the bands are then handed to the scope as a
            // sequence of ILoadsInAssignerScope items with their own numbered ids.
            assignerScope.Load(Bands.AsEnumerable());
        }

        /// <summary>
        /// Refreshes each band's meter array in band order; each band raises its own change
        /// notification.
        /// </summary>
        public void UpdateBandMeters()
        {
            foreach (TabletAutoMixBandVm bandVm in Bands)
                bandVm.UpdateBandMeterValue();
        }
    }
}
