/*
 * Publishes a single gate level for the tablet, read from a compression-level meter bound in
 * LoadInScope. UpdateGateStatus reads every meter entry of the meter's first bar and keeps the
 * largest raw value. It publishes that value through GateMeterValue, which raises a change
 * notification. When no entry gives a number, it falls back to one of two fixed values, chosen by
 * whether the gate's Enabled LED is lit.
 */
using System;
using PRIRORA.LiveTabletBridge.MVVM.MeterLevelVms;
using PRIRORA.MeterSlotsLib;
using PRIRORA.NetworkTypes;
using PRIRORA.UIFramework;
using PRIRORA.DisplayUtils;
using PRIRORA.UIFramework.Assigner;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows;
using PRIRORA.Effects.ViewModels.Dynamics;

namespace PRIRORA.LiveTabletBridge.MVVM.PathProcessing.Effects
{
    public class TabletRackGateViewModel : RackGateSmallScreenViewModel
    {
        /// <summary>
        /// Fallback used when no meter value is available and the gate is not enabled;
        /// METER_CLOSED_DSP is used instead when it is enabled.
        /// </summary>
        private const double METER_OFF_DSP = 9;
        private const double METER_CLOSED_DSP = 0.0;

        private TabletMeteredCompressionLevel TabletGateMeter;
        
        public TabletRackGateViewModel()
        {
            TabletGateMeter = new TabletMeteredCompressionLevel();
        }

        private double m_gateMeterValue;
        public double GateMeterValue
        {
            get { return m_gateMeterValue; }
            private set
            {
                m_gateMeterValue = value;
                OnPropertyChanged("GateMeterValue");
            }
        }

        public override void LoadInScope(AssignerScope assignerScope)
        {
            base.LoadInScope(assignerScope);

            assignerScope.BuildAssignerControls(new Dictionary<IBuildsAssignerControl, string>
            {
                {TabletGateMeter, "TabletGateMeter"}
            });
        }

        public void UpdateGateStatus()
        {
            // Starting from NaN lets the first real reading win. NaN.CompareTo(x) is negative for
            // any non-NaN x, while any number compared to NaN is positive and NaN compared to NaN
            // is 0, so NaN readings never replace a value. For example, readings NaN, 3, 5 give 5.
            double val = double.NaN;
            // With no meter or no bars, the method returns without touching GateMeterValue.
            if (TabletGateMeter != null && TabletGateMeter.SingleMeterBars != null && TabletGateMeter.SingleMeterBars.Count > 0)
            {
                // get max level of any contributing DSP
                double dspVal;
                DisplayUtils.MeterFormatConverter.SingleMeterBarInfo smb = TabletGateMeter.SingleMeterBars[0];

                if (smb != null)
                {
                    foreach (MeterEntry me in smb.MeterEntries)
                    {
                        dspVal = MeterSlots.GetRawMeterValue(me);
                        if (val.CompareTo(dspVal) < 0)
                        {
                            val = dspVal;
                        }
                    }
                }
                if (double.IsNaN(val))
                {
                    if (GateMeter.Enabled.BoolLedState)
                    {
                        val = METER_CLOSED_DSP;
                    }
                    else
                    {
                        val = METER_OFF_DSP;
                    }
                }
                GateMeterValue = val;
            }
        }
    }
}
