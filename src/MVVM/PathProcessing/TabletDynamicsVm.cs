/*
 * Backs a tablet page of compressor and gate controls. It creates one view model per knob, switch,
 * label and meter, binds them by name through the assigner framework in Load, and turns knob
 * changes into plot data. Changes to threshold, knee, ratio, makeup, slope and duck mode feed two
 * graph calculators through SetValues. Each calculator's GraphChanged handler copies its point
 * array into a bindable property. Meters are not polled here: an outside caller must invoke
 * UpdateCompMeterValue and UpdateGateStatus to refresh the meter properties.
 */
using PRIRORA.DisplayUtils;
using PRIRORA.LiveTabletBridge.MVVM.MeterLevelVms;
using PRIRORA.MeterSlotsLib;
using PRIRORA.NetworkTypes;
using PRIRORA.UIFramework.Assigner;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PRIRORA.LiveTabletBridge.MVVM.PathProcessing
{
    /// <summary>
    /// All public control properties are created in the constructor and never reassigned, since
    /// their setters are private and nothing in the class replaces them.
    /// </summary>
    class TabletDynamicsVm : ContainerViewModel
    {
        /// <summary>
        /// Regularity handed to the AssignerScope in Load; the scope's Regular value is derived
        /// from it through AssignerRegularityHelper.Min.
        /// </summary>
        public const AssignerRegularity Regularity = AssignerRegularity.Layout;

        /// <summary>
        /// Name prefix given to the AssignerScope, so each instance of this page builds its
        /// controls under its own prefix.
        /// </summary>
        private string m_instancePrefix;

        #region comp calc
        private CompDynGraphCalc m_compPlot;
        #endregion

        #region gate calc
        private GateDynGraphCalc m_gatePlot;
        #endregion

        /// <summary>
        /// Latest point arrays from the calculators; each GraphChanged replaces the whole array
        /// rather than editing it in place.
        /// </summary>
        private double[] m_compGraphPoints;
        private double[] m_gateGraphPoints;
        private double[] m_compMeterValue;
        /// <summary>
        /// Kept private: the view only sees the single number UpdateGateStatus derives from it,
        /// unlike CompMeter, which is exposed whole.
        /// </summary>
        private TabletMeteredCompressionLevel m_gateMeter;
        private double m_gateMeterValue;

        /// <summary>
        /// Fallback gate meter values, used when the first meter bar yields no reading; GateMeterIn
        /// decides which one applies.
        /// </summary>
        private const double METER_OFF_DSP = 9;
        private const double METER_CLOSED_DSP = 0;

        /// <summary>
        /// Every control must exist before the event wiring below, because the subscriptions
        /// dereference them; moving an assignment after its subscription would throw a
        /// NullReferenceException.
        /// </summary>
        public TabletDynamicsVm(string instancePrefix)
        {
            m_instancePrefix = instancePrefix;
            CompMeter = new TabletMeteredCompressionLevel();
            m_gateMeter = new TabletMeteredCompressionLevel();
            GateMeterIn = new LedSwitchAssignerControlViewModel();
            CompReset = new LedSwitchAssignerControlViewModel();
            GateReset = new LedSwitchAssignerControlViewModel();
            CompFrqHPF = new RealAssignerControlViewModel();
            CompFrqLPF = new RealAssignerControlViewModel();
            GateFrqHPF = new RealAssignerControlViewModel();
            GateFrqLPF = new RealAssignerControlViewModel();
            Makeup = new RealAssignerControlViewModel();
            CompFrqHPFLbl = new LabelDisplayViewModel();
            CompFrqLPFLbl = new LabelDisplayViewModel();
            GateFrqHPFLbl = new LabelDisplayViewModel();
            GateFrqLPFLbl = new LabelDisplayViewModel();
            MakeupLbl = new LabelDisplayViewModel();
            CompFiltersIn = new LedSwitchAssignerControlViewModel();
            CompExtKey = new LedSwitchAssignerControlViewModel();
            CompKeySolo = new LedSwitchAssignerControlViewModel();
            CompTubeIn = new LedSwitchAssignerControlViewModel();
            GateFiltersIn = new LedSwitchAssignerControlViewModel();
            GateExtKey = new LedSwitchAssignerControlViewModel();
            GateKeySolo = new LedSwitchAssignerControlViewModel();
            GateExpander = new LedSwitchAssignerControlViewModel();
            AutoGain = new LedSwitchAssignerControlViewModel();
            CompThreshold = new RealAssignerControlViewModel();
            CompRatio = new RealAssignerControlViewModel();
            CompKnee = new RealAssignerControlViewModel();
            CompThresholdLbl = new LabelDisplayViewModel();
            CompRatioLbl = new LabelDisplayViewModel();
            CompKneeLbl = new LabelDisplayViewModel();
            CompAttack = new RealAssignerControlViewModel();
            CompRelease = new RealAssignerControlViewModel();
            CompHold = new RealAssignerControlViewModel();
            CompAttackLbl = new LabelDisplayViewModel();
            CompReleaseLbl = new LabelDisplayViewModel();
            CompHoldLbl = new LabelDisplayViewModel();
            GateThreshold = new RealAssignerControlViewModel();
            GateRatio = new RealAssignerControlViewModel();
            GateKnee = new RealAssignerControlViewModel();
            GateSlope = new RealAssignerControlViewModel();
            GateThresholdLbl = new LabelDisplayViewModel();
            GateRatioLbl = new LabelDisplayViewModel();
            GateKneeLbl = new LabelDisplayViewModel();
            GateAttack = new RealAssignerControlViewModel();
            GateRelease = new RealAssignerControlViewModel();
            GateHold = new RealAssignerControlViewModel();
            GateAttackLbl = new LabelDisplayViewModel();
            GateReleaseLbl = new LabelDisplayViewModel();
            GateHoldLbl = new LabelDisplayViewModel();
            DuckMode = new LedSwitchAssignerControlViewModel();

            //comp graph
            m_compPlot = new CompDynGraphCalc(332, 80);
            // The handler is attached before any SetValues call below, so any GraphChanged raised
            // by the priming call already reaches CompPlotValueArrays.
            m_compPlot.GraphChanged += CompressorMultiGraphCalc_GraphChanged;
            // All four compressor inputs share one handler, which resends the full set of values
            // rather than only the one that changed.
            CompThreshold.Value.ValueChanged += OnCompPropertyChanged;
            CompKnee.Value.ValueChanged += OnCompPropertyChanged;
            CompRatio.Value.ValueChanged += OnCompPropertyChanged;
            Makeup.Value.ValueChanged += OnCompPropertyChanged;
            // Priming uses the same guard as OnCompPropertyChanged: with a ratio of 0 or below,
            // nothing is sent to the calculator until a later change passes the test.
            if (CompRatio.Value.Value > 0)
            {
                m_compPlot.SetValues(
                   CompRatio.Value.Value,
                   Makeup.Value.Value,
                   CompThreshold.Value.Value,
                   CompKnee.Value.Value
                   );
            }
            //gate graph
            m_gatePlot = new GateDynGraphCalc(332, 80);
            // Both calculators are constructed with the same arguments; the gate one is wired in
            // the same order as the compressor one.
            m_gatePlot.GraphChanged += GateMultiGraphCalc_GraphChanged;
            // GateSlope is subscribed because it takes part in the guard; attack, release and hold
            // are not wired to the plot at all.
            GateThreshold.Value.ValueChanged += OnGatePropertyChanged;
            GateKnee.Value.ValueChanged += OnGatePropertyChanged;
            GateRatio.Value.ValueChanged += OnGatePropertyChanged;
            GateSlope.Value.ValueChanged += OnGatePropertyChanged;
            // The start-up check uses the same test as OnGatePropertyChanged.
            if (GateRatio.Value.Value <= 0 && GateSlope.Value.Value >= 1)
            {
                // Unlike OnGatePropertyChanged, this priming call also sends the current duck
                // state.
                m_gatePlot.SetValues(
                   GateRatio.Value.Value,
                   GateSlope.Value.Value,
                   GateThreshold.Value.Value,
                   GateKnee.Value.Value,
                   DuckMode.BoolLedState
                   );
            }
            // Duck mode is wired after priming, so the initial duck state goes in through the
            // SetValues call above rather than through this handler.
            DuckMode.BoolLedStateChanged += DuckMode_BoolLedStateChanged;
        }

        /// <summary>
        /// Compressor plot points; the setter raises change notification on every assignment, even
        /// with the same array.
        /// </summary>
        public double[] CompPlotValueArrays
        {
            get
            {
                return m_compGraphPoints;
            }
            private set
            {
                m_compGraphPoints = value;
                OnPropertyChanged("CompPlotValueArrays");
            }
        }
        public double[] GatePlotValueArrays
        {
            get
            {
                return m_gateGraphPoints;
            }
            private set
            {
                m_gateGraphPoints = value;
                OnPropertyChanged("GatePlotValueArrays");
            }
        }

        public TabletMeteredCompressionLevel CompMeter { get; private set; }
        /// <summary>
        /// Levels copied from CompMeter by UpdateCompMeterValue; null until that method first
        /// assigns it.
        /// </summary>
        public double[] CompMeterValue
        {
            get
            {
                return m_compMeterValue;
            }
            private set
            {
                m_compMeterValue = value;
                OnPropertyChanged("CompMeterValue");
            }
        }
        /// <summary>
        /// Gate reading chosen by UpdateGateStatus; starts at 0 and keeps its last value whenever
        /// the gate meter has no bars.
        /// </summary>
        public double GateMeterValue
        {
            get
            {
                return m_gateMeterValue;
            }
            private set
            {
                m_gateMeterValue = value;
                OnPropertyChanged("GateMeterValue");
            }
        }

        public LedSwitchAssignerControlViewModel CompReset { get; private set; }
        public LedSwitchAssignerControlViewModel GateReset { get; private set; }
        public LedSwitchAssignerControlViewModel GateMeterIn { get; private set; }
        public RealAssignerControlViewModel CompFrqHPF { get; private set; }
        public RealAssignerControlViewModel CompFrqLPF { get; private set; }
        public RealAssignerControlViewModel GateFrqHPF { get; private set; }
        public RealAssignerControlViewModel GateFrqLPF { get; private set; }
        public RealAssignerControlViewModel Makeup { get; private set; }

        public LabelDisplayViewModel CompFrqHPFLbl { get; private set; }
        public LabelDisplayViewModel CompFrqLPFLbl { get; private set; }
        public LabelDisplayViewModel GateFrqHPFLbl { get; private set; }
        public LabelDisplayViewModel GateFrqLPFLbl { get; private set; }
        public LabelDisplayViewModel MakeupLbl { get; private set; }

        public LedSwitchAssignerControlViewModel CompFiltersIn { get; private set; }
        public LedSwitchAssignerControlViewModel CompExtKey { get; private set; }
        public LedSwitchAssignerControlViewModel CompKeySolo { get; private set; }
        public LedSwitchAssignerControlViewModel CompTubeIn { get; private set; }
        public LedSwitchAssignerControlViewModel GateFiltersIn { get; private set; }
        public LedSwitchAssignerControlViewModel GateExtKey { get; private set; }
        public LedSwitchAssignerControlViewModel GateKeySolo { get; private set; }
        public LedSwitchAssignerControlViewModel GateExpander { get; private set; }
        public LedSwitchAssignerControlViewModel AutoGain { get; private set; }

        public RealAssignerControlViewModel CompThreshold { get; private set; }
        public RealAssignerControlViewModel CompRatio { get; private set; }
        public RealAssignerControlViewModel CompKnee { get; private set; }
        public LabelDisplayViewModel CompThresholdLbl { get; private set; }
        public LabelDisplayViewModel CompRatioLbl { get; private set; }
        public LabelDisplayViewModel CompKneeLbl { get; private set; }
        public RealAssignerControlViewModel CompAttack { get; private set; }
        public RealAssignerControlViewModel CompRelease { get; private set; }
        public RealAssignerControlViewModel CompHold { get; private set; }
        public LabelDisplayViewModel CompAttackLbl { get; private set; }
        public LabelDisplayViewModel CompReleaseLbl { get; private set; }
        public LabelDisplayViewModel CompHoldLbl { get; private set; }

        public RealAssignerControlViewModel GateThreshold { get; private set; }
        public RealAssignerControlViewModel GateRatio { get; private set; }
        public RealAssignerControlViewModel GateKnee { get; private set; }
        public RealAssignerControlViewModel GateSlope { get; private set; }
        public LabelDisplayViewModel GateThresholdLbl { get; private set; }
        public LabelDisplayViewModel GateRatioLbl { get; private set; }
        public LabelDisplayViewModel GateKneeLbl { get; private set; }
        public RealAssignerControlViewModel GateAttack { get; private set; }
        public RealAssignerControlViewModel GateRelease { get; private set; }
        public RealAssignerControlViewModel GateHold { get; private set; }
        public LabelDisplayViewModel GateAttackLbl { get; private set; }
        public LabelDisplayViewModel GateReleaseLbl { get; private set; }
        public LabelDisplayViewModel GateHoldLbl { get; private set; }

        /// <summary>
        /// Get-only, so unlike the other controls it can be assigned only in the constructor.
        /// </summary>
        public LedSwitchAssignerControlViewModel DuckMode { get; }

        /// <summary>
        /// Sends only the duck state, with null for ratio, slope, threshold and knee. It skips the
        /// ratio/slope guard, so toggling duck mode reaches the gate calculator whatever the
        /// current gate values are.
        /// </summary>
        private void DuckMode_BoolLedStateChanged(object sender, EventArgs e)
        {
            m_gatePlot.SetValues(
                  null,
                  null,
                  null,
                  null,
                  DuckMode.BoolLedState
                  );
        }
        /// <summary>
        /// Example of the guard: ratio 4 sends all four values; ratio 0 or -1 sends nothing to the
        /// calculator.
        /// </summary>
        public void OnCompPropertyChanged(object obj, EventArgs args)
        {
            if (CompRatio.Value.Value > 0)
            {
                m_compPlot.SetValues(
                   CompRatio.Value.Value,
                   Makeup.Value.Value,
                   CompThreshold.Value.Value,
                   CompKnee.Value.Value
                   );
            }
        }
        /// <summary>
        /// Sends the four level values with null for the duck argument; the duck state travels only
        /// through the constructor and DuckMode_BoolLedStateChanged. Example: range -40 with slope
        /// 2 is sent; range 5, or slope 0.5, is not.
        /// </summary>
        public void OnGatePropertyChanged(object obj, EventArgs args)
        {
            if (GateRatio.Value.Value <= 0 && GateSlope.Value.Value >= 1)
            {
                m_gatePlot.SetValues(
                   GateRatio.Value.Value,
                   GateSlope.Value.Value,
                   GateThreshold.Value.Value,
                   GateKnee.Value.Value,
                   null
                   );
            }
        }

        /// <summary>
        /// Base Load runs first, then the controls are bound by name; the meter display type is set
        /// only after the scope has built CompMeter.
        /// </summary>
        public override void Load()
        {
            base.Load();

            #region assigner controls

            // The scope is disposed at the end of the using block, after BuildAssignerControls has
            // handled every entry.
            using (var s = new AssignerScope
            {
                Regularity = Regularity,
                Regular = AssignerRegularityHelper.Min(Regularity),
                NamePrefix = m_instancePrefix
            })
            {
                // Each key is a control instance and each value the name it is bound under. The
                // collection initializer calls Add, so listing the same control twice would throw
                // an ArgumentException, while two controls sharing one name would not be caught
                // here. Bar-prefixed names go to the adjustable value controls and the matching
                // plain names to their labels; some names differ from the property, such as
                // GateRatio bound as BarGateRange.
                s.BuildAssignerControls(new Dictionary<IBuildsAssignerControl, string>
                {
                    { CompReset, "CompReset" },
                    { GateReset, "GateReset" },
                    { CompMeter, "CompressorMeter" },
                    { m_gateMeter, "GateMeter" },
                    { GateMeterIn, "GateMeterIn" },
                    { CompFrqHPF, "BarCompHPF" },
                    { CompFrqLPF, "BarCompLPF" },
                    { GateFrqHPF, "BarGateHPF" },
                    { GateFrqLPF, "BarGateLPF" },
                    { Makeup, "BarCompGain" },
                    { CompFrqHPFLbl, "CompHPF" },
                    { CompFrqLPFLbl, "CompLPF" },
                    { GateFrqHPFLbl, "GateHPF" },
                    { GateFrqLPFLbl, "GateLPF" },
                    { MakeupLbl, "CompGain" },
                    { CompFiltersIn, "CompFilters" },
                    { CompExtKey, "DynCompKeyListen" },
                    { CompKeySolo, "CompKeySolo" },
                    { CompTubeIn, "CompTubeIn" },
                    { GateFiltersIn, "GateFilters" },
                    { GateExtKey, "DynGateKeyListen" },
                    { GateKeySolo, "GateKeySolo" },
                    { GateExpander, "GateExpander" },
                    { AutoGain, "DynAutoGain" },
                    { CompThreshold, "BarCompThreshold" },
                    { CompRatio, "BarCompRatio" },
                    { CompKnee, "BarCompKnee" },
                    { CompThresholdLbl, "CompThreshold" },
                    { CompRatioLbl, "CompRatio" },
                    { CompKneeLbl, "CompKnee" },
                    { GateThreshold, "BarGateThreshold" },
                    { GateRatio, "BarGateRange" },
                    { GateKnee, "BarGateKnee" },
                    { GateThresholdLbl, "GateThreshold" },
                    { GateRatioLbl, "GateRange" },
                    { GateKneeLbl, "GateKnee" },
                    { CompAttack, "BarCompAttack" },
                    { CompRelease, "BarCompRelease" },
                    { CompHold, "BarCompHold" },
                    { GateAttack, "BarGateAttack" },
                    { GateRelease, "BarGateRelease" },
                    { GateHold, "BarGateHold" },
                    { CompAttackLbl, "CompAttack" },
                    { CompReleaseLbl, "CompRelease" },
                    { CompHoldLbl, "CompHold" },
                    { GateAttackLbl, "GateAttack" },
                    { GateReleaseLbl, "GateRelease" },
                    { GateHoldLbl, "GateHold" },
                    {GateSlope, "GateSlope" },
                    { DuckMode, "DuckMode" },
                });
            }
            #endregion

            CompMeter.SetMeterDisplayType(MeterDisplayType.GainGrLowToHigh);
        }

        /// <summary>
        /// Copies the calculator's current points into the bindable property, which raises its
        /// change notification.
        /// </summary>
        public void CompressorMultiGraphCalc_GraphChanged(object obj, EventArgs args)
        {
            CompPlotValueArrays = m_compPlot.GetPlotValueArray();
        }

        /// <summary>
        /// Gate counterpart of the compressor handler, feeding GatePlotValueArrays.
        /// </summary>
        public void GateMultiGraphCalc_GraphChanged(object obj, EventArgs args)
        {
            GatePlotValueArrays = m_gatePlot.GetPlotValueArray();
        }

        /// <summary>
        /// Takes a fresh snapshot of CompMeter's levels; since nothing here calls it on a schedule,
        /// the property changes only when an outside caller invokes it.
        /// </summary>
        public void UpdateCompMeterValue()
        {
            CompMeterValue = CompMeter.GetMeterLevelsAsDoubleArray();
        }

        /// <summary>
        /// Reduces the first gate meter bar to one number: the largest raw value among its entries,
        /// or a fallback when there is none.
        /// </summary>
        public void UpdateGateStatus()
        {
            // Starting at NaN lets the first real reading win: NaN.CompareTo of any number is
            // negative, so max takes that number. A NaN entry never replaces a real max, because
            // number.CompareTo(NaN) is positive. Example: entries NaN, 3, 7 give 7; entries that
            // are all NaN leave max as NaN.
            double max = Double.NaN;

            // With no meter, or no bars, the method returns without assigning, so GateMeterValue
            // stays unchanged.
            if (m_gateMeter != null &&
                m_gateMeter.SingleMeterBars != null &&
                m_gateMeter.SingleMeterBars.Count > 0)
            {
                // Only the first bar is read; any further bars are ignored.
                var sd = m_gateMeter.SingleMeterBars[0];

                if (sd != null)
                {
                    double d;

                    foreach (var meterEntry in sd.MeterEntries)
                    {
                        d = MeterSlots.GetRawMeterValue(meterEntry);

                        if (max.CompareTo(d) < 0)
                        {
                            max = d;
                        }
                    }
                }

                // When there is no reading (a null first bar, no entries or only NaN values), the
                // fallback follows GateMeterIn: LED off gives METER_OFF_DSP, LED on gives
                // METER_CLOSED_DSP.
                if (Double.IsNaN(max))
                {
                    if (GateMeterIn.BoolLedState == false)
                        max = METER_OFF_DSP;
                    else
                        max = METER_CLOSED_DSP;
                }

                // Assigned on every pass through this branch, so bindings are notified even when
                // the value repeats.
                GateMeterValue = max;
            }
        }
    }
}
