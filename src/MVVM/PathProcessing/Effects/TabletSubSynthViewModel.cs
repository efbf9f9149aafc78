/*
 * Adds four band fill-level meters to the sub synth small-screen view model. LoadInScope runs the
 * base binding first, then binds each meter to the assigner control whose name matches its
 * property, and then gives every meter the sub synth display type. UpdateBandMeterValues reads
 * each meter's current level array into a matching property that raises change notification.
 */
using System.Collections.Generic;
using PRIRORA.Effects.ViewModels.Other;
using PRIRORA.LiveTabletBridge.MVVM.MeterLevelVms;
using PRIRORA.UIFramework.Assigner;

namespace PRIRORA.LiveTabletBridge.MVVM.PathProcessing.Effects
{
    public class TabletSubSynthViewModel : SubSynthSmallScreenViewModel
    {
        /// <summary>
        /// The meters are created here so that they exist before LoadInScope hands them to the
        /// assigner scope.
        /// </summary>
        public TabletSubSynthViewModel()
        {
            Band1Meter = new TabletMeteredSignalFillLevelVm();
            Band2Meter = new TabletMeteredSignalFillLevelVm();
            Band3Meter = new TabletMeteredSignalFillLevelVm();
            Band4Meter = new TabletMeteredSignalFillLevelVm();
        }

        public TabletMeteredSignalFillLevelVm Band1Meter { get; private set; }

        /// <summary>
        /// Holds the last array read from Band1Meter. The three other band fields follow the same
        /// pattern, and every setter call notifies even when the values are unchanged.
        /// </summary>
        private double[] m_band1MeterValue;

        public double[] Band1MeterValue
        {
            get { return m_band1MeterValue; }
            private set
            {
                m_band1MeterValue = value;
                OnPropertyChanged(nameof(Band1MeterValue));
            }
        }

        public TabletMeteredSignalFillLevelVm Band2Meter { get; private set; }

        private double[] m_band2MeterValue;

        public double[] Band2MeterValue
        {
            get { return m_band2MeterValue; }
            private set
            {
                m_band2MeterValue = value;
                OnPropertyChanged(nameof(Band2MeterValue));
            }
        }

        public TabletMeteredSignalFillLevelVm Band3Meter { get; private set; }

        private double[] m_band3MeterValue;

        public double[] Band3MeterValue
        {
            get { return m_band3MeterValue; }
            private set
            {
                m_band3MeterValue = value;
                OnPropertyChanged(nameof(Band3MeterValue));
            }
        }

        public TabletMeteredSignalFillLevelVm Band4Meter { get; private set; }

        private double[] m_band4MeterValue;

        public double[] Band4MeterValue
        {
            get { return m_band4MeterValue; }
            private set
            {
                m_band4MeterValue = value;
                OnPropertyChanged(nameof(Band4MeterValue));
            }
        }

        public override void LoadInScope(AssignerScope assignerScope)
        {
            base.LoadInScope(assignerScope);

            // Keys are the meter objects and values are the control names; nameof keeps each name
            // equal to its property name.
            assignerScope.BuildAssignerControls(new Dictionary<IBuildsAssignerControl, string>
            {
                {Band1Meter, nameof(Band1Meter)},
                {Band2Meter, nameof(Band2Meter)},
                {Band3Meter, nameof(Band3Meter)},
                {Band4Meter, nameof(Band4Meter)},
            });

            // All four meters use the sub synth display type, set after their controls are built.
            Band1Meter.SetMeterDisplayType(MeterSlotsLib.MeterDisplayType.SubSynthMeterType);
            Band2Meter.SetMeterDisplayType(MeterSlotsLib.MeterDisplayType.SubSynthMeterType);
            Band3Meter.SetMeterDisplayType(MeterSlotsLib.MeterDisplayType.SubSynthMeterType);
            Band4Meter.SetMeterDisplayType(MeterSlotsLib.MeterDisplayType.SubSynthMeterType);
        }

        /// <summary>
        /// Each call replaces all four arrays and raises four change notifications, in band order.
        /// </summary>
        public void UpdateBandMeterValues()
        {
            Band1MeterValue = Band1Meter.GetMeterLevelsAsDoubleArray();
            Band2MeterValue = Band2Meter.GetMeterLevelsAsDoubleArray();
            Band3MeterValue = Band3Meter.GetMeterLevelsAsDoubleArray();
            Band4MeterValue = Band4Meter.GetMeterLevelsAsDoubleArray();
        }
    }
}
