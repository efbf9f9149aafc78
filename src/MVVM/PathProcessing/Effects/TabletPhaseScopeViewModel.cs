/*
 * Adds tablet meters and inputs to the small-screen phase scope view model and turns its meter
 * readings into arrays that the tablet view binds to. The constructor creates a phase meter, a
 * channel meter, a Leq level display, three inputs and two reset switches, and LoadInScope binds
 * them under fixed ids after the base binding. Each Update refreshes the phase meter array, lets
 * the derived class refresh the graph, rebuilds the per-source channel bars from the base phase
 * scope's meter sources, and copies the first Leq reading. Every refreshed value is exposed
 * through a property that raises change notification.
 */
using System;
using System.Collections.Generic;
using PRIRORA.Effects.ViewModels.Tools.PhaseScope;
using PRIRORA.LiveTabletBridge.MVVM.MeterLevelVms;
using PRIRORA.MeterSlotsLib;
using PRIRORA.NetworkTypes;
using PRIRORA.UIFramework.Assigner;

namespace PRIRORA.LiveTabletBridge.MVVM.PathProcessing.Effects
{
    /// <summary>
    /// Derived classes supply only UpdateGraphValues, which can fill PhaseScopeValues through its
    /// protected setter.
    /// </summary>
    public abstract class TabletPhaseScopeViewModel : PhaseScopeSmallScreenViewModel
    {
        private double[] m_phaseScopeValues;
        private double[] m_phaseMeterValue;
        private double[] m_channelMeterValues;
        private double m_leqMeterValues;

        /// <summary>
        /// Called by Update after the phase meter array is refreshed and before the channel bars
        /// are rebuilt.
        /// </summary>
        protected abstract void UpdateGraphValues();
        
        /// <summary>
        /// These bound the dB window for the channel bars; readings outside the window are clipped
        /// before being mapped to a fill.
        /// </summary>
        private const double MinDisplayDbVal = -120;
        private const double MaxDisplayDbVal = 0;
        private const double MaxSignalLevel = 10000000000; // Some very large value to prevent an infinite result when converted to a dB value.

        public TabletPhaseScopeViewModel(EffectsRackType fxRackType)
            : base(fxRackType)
        {
            PhaseMeter = new TabletPhaseMeterLevel();
            ChannelMeter = new TabletMeteredSignalFillLevelVm();
            // The channel meter gets its display type here, while PhaseMeter gets the same type
            // only in LoadInScope, after its control is built.
            ChannelMeter.SetMeterDisplayType(MeterDisplayType.SingleChannelGainReductionSignalMonitor);
            TabletMeterTypeVm = new TabletInputViewModel();
            TabletPeakHoldTimeVm = new TabletInputViewModel();
            TabletLeqIntegrationVm = new TabletInputViewModel();
            PeakHoldReset = new LedSwitchAssignerControlViewModel();
            LeqReset = new LedSwitchAssignerControlViewModel();
            LeqMeterDisplay = new TabletMeteredSignaldBLevel();
        }

        // Incoming VM array for bar graph.
        public double[] PhaseScopeValues
        {
            get { return m_phaseScopeValues; }
            protected set
            {
                m_phaseScopeValues = value;
                OnPropertyChanged("PhaseScopeValues");
            }
        }

        public TabletPhaseMeterLevel PhaseMeter { get; private set; }

        // Incoming VM array for phase meter.
        public double[] PhaseMeterValue
        {
            get { return m_phaseMeterValue; }
            private set
            {
                m_phaseMeterValue = value;
                OnPropertyChanged("PhaseMeterValue");
            }
        }
        
        public TabletMeteredSignalFillLevelVm ChannelMeter { get; private set; }

        // Incoming VM array for channel meter.
        public double[] ChannelMeterValues
        {
            get { return m_channelMeterValues; }
            private set
            {
                m_channelMeterValues = value;
                OnPropertyChanged("ChannelMeterValues");
            }
        }

        public TabletMeteredSignaldBLevel LeqMeterDisplay { get; private set; }

        // Incoming VM array for Leq meter.
        public double LeqMeterValues
        {
            get { return m_leqMeterValues; }
            private set
            {
                m_leqMeterValues = value;
                OnPropertyChanged("LeqMeterValues");
            }
        }

        public TabletInputViewModel TabletMeterTypeVm { get; private set; }
        public TabletInputViewModel TabletPeakHoldTimeVm { get; private set; }
        public TabletInputViewModel TabletLeqIntegrationVm { get; private set; }
        public LedSwitchAssignerControlViewModel PeakHoldReset { get; private set; }
        public LedSwitchAssignerControlViewModel LeqReset { get; private set; }

        public override void LoadInScope(AssignerScope assignerScope)
        {
            base.LoadInScope(assignerScope);

            assignerScope.BuildAssignerControls(new Dictionary<IBuildsAssignerControl, string>
            {
                {PhaseMeter, "TabPhaseMeter"},
                {ChannelMeter, "TabPhaseChannelMeter"},
                {TabletMeterTypeVm, "TabletSignalMeterType"},
                {TabletPeakHoldTimeVm, "TabletSignalMeterPeakHoldTime"},
                {TabletLeqIntegrationVm, "TabletLeqIntegration"},
                {PeakHoldReset, "PeakHoldReset"},
                {LeqReset, "LeqReset"},
                {LeqMeterDisplay, "LeqMeterDisplay" },
            });

            PhaseMeter.SetMeterDisplayType(MeterDisplayType.SingleChannelGainReductionSignalMonitor);
        }

        /// <summary>
        /// Each step that produces a reading replaces its value and raises change notification for
        /// that property on every call.
        /// </summary>
        public void Update()
        {
            PhaseMeterValue = PhaseMeter.GetMeterLevelsAsDoubleArray();
            UpdateGraphValues();
            UpdatePhaseMeterLevel();

            var leqMeter = LeqMeterDisplay.GetMeterLevelsAsDoubleArray();
            // An empty Leq reading, or none while the meter is unbound, keeps the last value.
            if (leqMeter != null && leqMeter.Length > 0)
            {
                LeqMeterValues = leqMeter[0];
            }
        }

        /// <summary>
        /// Does nothing while the base phase scope, its meter or its source list is null, so
        /// ChannelMeterValues keeps its last array.
        /// </summary>
        private void UpdatePhaseMeterLevel()
        {
            if (PhaseScopeBasic != null && PhaseScopeBasic.PhaseScopeMeter != null &&
                PhaseScopeBasic.PhaseScopeMeter.SourceInfoList != null)
            {
                // There is one bar per source, so two sources give two bars and a two-element
                // array.
                ChannelMeter.NumberOfBars = PhaseScopeBasic.PhaseScopeMeter.SourceInfoList.Count;

                var displayArray = new double[ChannelMeter.NumberOfBars];

                for (var i = 0; i < PhaseScopeBasic.PhaseScopeMeter.SourceInfoList.Count; i++)
                {
                    double displayValue;
                    // A null source entry leaves meterEntry null, and it is still passed to
                    // GetRawMeterValue; a NaN result is drawn at the -120 dB floor.
                    MeterEntry meterEntry = null;
                    // Convert meter entry to value
                    if (i >= 0 &&
                        i < PhaseScopeBasic.PhaseScopeMeter.SourceInfoList.Count &&
                        PhaseScopeBasic.PhaseScopeMeter.SourceInfoList[i] != null)
                    {
                        meterEntry = ((MeterPrepareEventArgs.SourceInfo)PhaseScopeBasic.PhaseScopeMeter.SourceInfoList[i]).MeterEntry;
                    }

                    var rawValue = MeterSlots.GetRawMeterValue(meterEntry);

                    if (double.IsNaN(rawValue))
                    {
                        displayValue = MinDisplayDbVal;
                    }
                    else
                    {
                        // A raw value of 0.01 gives 10 * log10(0.01) = -20 dB. A raw value of 0
                        // gives negative infinity, which the clip below raises to -120. Any raw
                        // value of 1 or more gives 0 dB or higher, which is clipped to 0.
                        displayValue = 10.0 * Math.Log10(Math.Min(MaxSignalLevel, rawValue));
                    }

                    // Clip to the display bounds
                    displayValue = Math.Max(MinDisplayDbVal, displayValue);
                    displayValue = Math.Min(MaxDisplayDbVal, displayValue);

                    // The clipped dB value is mapped to a bar fill with the same display type the
                    // channel meter was given.
                    displayArray[i] = MeterTableScale.GetMeterFill(displayValue,
                        MeterDisplayType.SingleChannelGainReductionSignalMonitor);
                }
                // The whole array is replaced at once, so the view gets one change notification
                // per update.
                ChannelMeterValues = displayArray;
            }
        }
    }
}
