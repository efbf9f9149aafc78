/*
 * View model for a delay panel. It groups a label, a delay bar, sample decrement and increment
 * switches, and duplicated time and distance controls into one container. LoadInScope binds each
 * child to its assigner control name in the given scope. After that, changes in the prepare
 * arguments of the two units controls are turned into indicator values: 0 to 2 for time units and
 * 0 to 1 for distance units. TimeNumOptions and DistanceNumOptions give the number of positions
 * each indicator can take.
 */
using System;
using System.Collections.Generic;
using PRIRORA.UIFramework;
using PRIRORA.UIFramework.Assigner;

namespace PRIRORA.LiveTabletBridge.MVVM.PathProcessing.Delay
{
    class DelayControlVm : ContainerViewModel, ILoadsInAssignerScope
    {
        public DelayControlVm()
        {
            // The children are created and registered in one call, so every property below is set
            // before LoadInScope can bind it.
            AddChildren(
                DelayLabel = new LabelDisplayViewModel(),
                Delay = new RealAssignerControlViewModel(),
                DecSamples = new LedSwitchAssignerControlViewModel(),
                IncSamples = new LedSwitchAssignerControlViewModel(),
                DelayTime = new LedSwitchAssignerControlViewModel(),
                TimeDistanceUnits = new RealAssignerControlViewModel(),
                DelayDistance = new LedSwitchAssignerControlViewModel(),
                DelayDistanceUnits = new RealAssignerControlViewModel()
            );

            // Time has three unit options (samples, milliseconds, frames) and distance has two
            // (metres, feet), matching the cases in TimeDotsChanged and DistanceDotsChanged.
            TimeNumOptions = 3;
            DistanceNumOptions = 2;

            // These subscriptions are made once for the life of the object, so the indicators
            // follow every later unit change with no further setup.
            TimeDistanceUnits.LastRealPrepareArgsChanged += TimeDotsChanged;
            DelayDistanceUnits.LastRealPrepareArgsChanged += DistanceDotsChanged;
        }

        public LabelDisplayViewModel DelayLabel { get; private set; }
        public RealAssignerControlViewModel Delay { get; private set; }
        public LedSwitchAssignerControlViewModel DecSamples { get; private set; }
        public LedSwitchAssignerControlViewModel IncSamples { get; private set; }

        // Duplicated Controls: So that all the time and distance info is available.
        public LedSwitchAssignerControlViewModel DelayTime { get; private set; }
        /// <summary>
        /// The unit value itself is read from LastRealPrepareArgs.DisplayUnits, not from the
        /// control's real value.
        /// </summary>
        public RealAssignerControlViewModel TimeDistanceUnits { get; private set; }
        public LedSwitchAssignerControlViewModel DelayDistance { get; private set; }
        public RealAssignerControlViewModel DelayDistanceUnits { get; private set; }

        private int m_timeNumOptions;
        public int TimeNumOptions
        {
            get { return m_timeNumOptions; }
            set
            {
                // The equality guard means a repeated value raises no PropertyChanged, so the
                // resets in LoadInScope only notify when a value has changed.
                if (m_timeNumOptions == value) { return; }

                m_timeNumOptions = value;
                OnPropertyChanged(nameof(TimeNumOptions));
            }
        }

        private int m_distanceNumOptions;
        public int DistanceNumOptions
        {
            get { return m_distanceNumOptions; }
            set
            {
                if (m_distanceNumOptions == value) { return; }

                m_distanceNumOptions = value;
                OnPropertyChanged(nameof(DistanceNumOptions));
            }
        }

        /// <summary>
        /// Holds 0, 1 or 2, the dot count set by TimeDotsChanged; it stays 0 until the first unit
        /// change arrives.
        /// </summary>
        private int m_timeIndicator;
        public int TimeIndicator
        {
            get { return m_timeIndicator; }
            set
            {
                if (m_timeIndicator == value) { return; }

                m_timeIndicator = value;
                OnPropertyChanged(nameof(TimeIndicator));
            }
        }

        /// <summary>
        /// Holds 0 or 1, set by DistanceDotsChanged.
        /// </summary>
        private int m_distanceIndicator;
        public int DistanceIndicator
        {
            get { return m_distanceIndicator; }
            set
            {
                if (m_distanceIndicator == value) { return; }

                m_distanceIndicator = value;
                OnPropertyChanged(nameof(DistanceIndicator));
            }
        }

        public void LoadInScope(AssignerScope assignerScope)
        {
            // Both distance entries sit under "DelayDistanceCtrl."; the units control there is
            // looked up by the name "TimeDistanceUnits", the same leaf name used under
            // "DelayTimeCtrl.".
            assignerScope.BuildAssignerControls(new Dictionary<IBuildsAssignerControl, string>
            {
                { DelayLabel, "DelayDisplay" },
                { Delay, "DelayBar" },
                { DecSamples, "DelayDec" },
                { IncSamples, "DelayInc" },

                { DelayTime, "DelayTimeCtrl.DelayTime" },
                { TimeDistanceUnits, "DelayTimeCtrl.TimeDistanceUnits" },
                { DelayDistance, "DelayDistanceCtrl.DelayDistance" },
                { DelayDistanceUnits, "DelayDistanceCtrl.TimeDistanceUnits" }
            });

            // Resets the option counts to the constructor values after binding; with the equality
            // guards this raises no event unless something has changed them.
            TimeNumOptions = 3;
            DistanceNumOptions = 2;
        }

        private void TimeDotsChanged(object sender, EventArgs eventArgs)
        {
            // Prepare arguments may not have arrived yet; returning here keeps the previous
            // TimeIndicator.
            if (TimeDistanceUnits.LastRealPrepareArgs == null) { return; }

            switch (TimeDistanceUnits.LastRealPrepareArgs.DisplayUnits)
            {
                case NetworkTypes.DisplayUnits.Samples:  // 0 Dots
                    TimeIndicator = 0;
                    break;
                case NetworkTypes.DisplayUnits.Milliseconds: // 1 Dots
                    TimeIndicator = 1;
                    break;
                case NetworkTypes.DisplayUnits.Frames: // 2 Dots
                    TimeIndicator = 2;
                    break;
                // Any other unit leaves TimeIndicator as it was instead of forcing a value.
                default:
                    return;
            }
        }

        private void DistanceDotsChanged(object sender, EventArgs eventArgs)
        {
            if (DelayDistanceUnits.LastRealPrepareArgs == null) { return; }

            // There is no default case, so any unit other than metres or feet leaves
            // DistanceIndicator unchanged.
            switch (DelayDistanceUnits.LastRealPrepareArgs.DisplayUnits)
            {
                case NetworkTypes.DisplayUnits.Metres: // 0 dots
                    DistanceIndicator = 0;
                    break;
                case NetworkTypes.DisplayUnits.Feet: // 1 dot
                    DistanceIndicator = 1;
                    break;
            }
        }
    }
}
