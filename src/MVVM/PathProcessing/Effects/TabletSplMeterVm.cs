/*
 * Feeds a tablet SPL meter with a fill-level meter, a dB readout and a units label. LoadInScope
 * binds both meters to named assigner controls, sets the fill meter's display type and subscribes
 * OnOptionsUpdated to the four weighting and calibration LEDs. UpdateSPLMeterValue copies both
 * meters' current levels into array properties. OnOptionsUpdated rebuilds MeterUnits from the LED
 * states, and every property setter raises a change notification.
 */
using System.Collections.Generic;
using PRIRORA.DisplayUtils;
using PRIRORA.Effects.ViewModels.Tools;
using PRIRORA.LiveTabletBridge.MVVM.MeterLevelVms;
using PRIRORA.UIFramework;
using PRIRORA.UIFramework.Assigner;

namespace PRIRORA.LiveTabletBridge.MVVM.PathProcessing.Effects
{
    public class TabletSplMeterVm : SplMeterSmallScreenViewModel
    {
        public TabletSplMeterVm()
        {
            TabSPLMeter = new TabletMeteredSignalFillLevelVm();
            TabSPLMeterReadout = new TabletMeteredSignaldBLevel();
        }

        public TabletMeteredSignaldBLevel TabSPLMeterReadout { get; private set; }
        private double[] m_splMeterReadout;
        public double[] SPLMeterReadout
        {
            get { return m_splMeterReadout; }
            private set
            {
                m_splMeterReadout = value;
                OnPropertyChanged("SPLMeterReadout");
            }
        }

        public TabletMeteredSignalFillLevelVm TabSPLMeter { get; private set; }
        private double[] m_splMeterValue;
        public double[] SPLMeterValue
        {
            get { return m_splMeterValue; }
            private set
            {
                m_splMeterValue = value;
                OnPropertyChanged("SPLMeterValue");
            }
        }

        private string m_meterUnits;
        public string MeterUnits
        {
            get { return m_meterUnits; }
            private set
            {
                m_meterUnits = value;
                OnPropertyChanged("MeterUnits");
            }
        }


        public override void LoadInScope(AssignerScope assignerScope)
        {
            base.LoadInScope(assignerScope);

            assignerScope.BuildAssignerControls(new Dictionary<IBuildsAssignerControl, string>
            {
                {TabSPLMeter, "TabSPLMeter"},
                {TabSPLMeterReadout, "TabSPLMeterReadout"}
            });

            TabSPLMeter.SetMeterDisplayType(MeterSlotsLib.MeterDisplayType.SplMeter);
            // Nothing in this class sets MeterUnits before one of these four LEDs raises its
            // change event.
            Uncalibrated.BoolLedStateChanged += OnOptionsUpdated;
            ZWeighting.BoolLedStateChanged += OnOptionsUpdated;
            AWeighting.BoolLedStateChanged += OnOptionsUpdated;
            CWeighting.BoolLedStateChanged += OnOptionsUpdated;
        }

        public void UpdateSPLMeterValue()
        {
            SPLMeterValue = TabSPLMeter.GetMeterLevelsAsDoubleArray();
            // The fill meter is read before the readout, so SPLMeterValue is announced first on
            // each update.
            SPLMeterReadout = TabSPLMeterReadout.GetMeterLevelsAsDoubleArray();
        }

        public void OnOptionsUpdated(object sender, System.EventArgs eventArgs)
        {
            // The weightings are tested in Z, A, C order and the first lit one wins; with none
            // lit, the text is just dB() or dB()SPL. For example, Z lit with Uncalibrated off
            // gives dB(Z)SPL, and A lit with Uncalibrated on gives dB(A).
            string UnitText = "dB(";
            if (ZWeighting.BoolLedState)
            {
                UnitText += "Z";
            }
            else if (AWeighting.BoolLedState)
            {
                UnitText += "A";
            }
            else if (CWeighting.BoolLedState)
            {
                UnitText += "C";
            }
            UnitText += Uncalibrated.BoolLedState ? ")" : ")SPL";
            MeterUnits = UnitText;
        }
    }
}
