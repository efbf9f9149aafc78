/*
 * Adds one compression meter per band to the small-screen multiband compressor view model for the
 * tablet. The constructor creates the three meters. LoadInScope binds each meter to a named
 * assigner control after the base scope has loaded, then sets all three to the multiband dynamics
 * display type. UpdateCompMeterValues copies each meter's current levels into an array property
 * that raises a change notification. Nothing in this class calls UpdateCompMeterValues, so
 * refreshing the arrays is left to a caller.
 */
using System.Collections.Generic;
using PRIRORA.DisplayUtils;
using PRIRORA.Effects.ViewModels.Dynamics;
using PRIRORA.LiveTabletBridge.MVVM.MeterLevelVms;
using PRIRORA.MeterSlotsLib;
using PRIRORA.NetworkTypes;
using PRIRORA.UIFramework.Assigner;

namespace PRIRORA.LiveTabletBridge.MVVM.PathProcessing.Effects
{
    /// <summary>
    /// The VM to show layout data and updated meter data for the MultiBandComp on the Live Desktop screen
    /// </summary>
    public class TabletMultiBandCompViewModel : MultiBandCompSmallScreenViewModel
    {
        public TabletMultiBandCompViewModel()
        {
            // The meters are created here rather than in LoadInScope so the dictionary built there
            // gets non-null keys, since a Dictionary rejects a null key.
            CompMeterLow = new TabletMeteredCompressionLevel();
            CompMeterMid = new TabletMeteredCompressionLevel();
            CompMeterHigh = new TabletMeteredCompressionLevel();
        }

        public TabletMeteredCompressionLevel CompMeterLow { get; private set; }
        public TabletMeteredCompressionLevel CompMeterMid { get; private set; }
        public TabletMeteredCompressionLevel CompMeterHigh { get; private set; }

        private double[] m_compMeterValueLow;
        private double[] m_compMeterValueMid;
        private double[] m_compMeterValueHigh;
        
        /// <summary>
        /// The setter notifies on every assignment, even when the same array is stored again, so
        /// each update call refreshes the binding; the Mid and High properties behave the same way.
        /// </summary>
        public double[] CompMeterValueLow
        {
            get { return m_compMeterValueLow; }
            private set
            {
                m_compMeterValueLow = value;
                OnPropertyChanged("CompMeterValueLow");
            }
        }
        public double[] CompMeterValueMid
        {
            get { return m_compMeterValueMid; }
            private set
            {
                m_compMeterValueMid = value;
                OnPropertyChanged("CompMeterValueMid");
            }
        }
        
        public double[] CompMeterValueHigh
        {
            get { return m_compMeterValueHigh; }
            private set
            {
                m_compMeterValueHigh = value;
                OnPropertyChanged("CompMeterValueHigh");
            }
        }


        public override void LoadInScope(AssignerScope assignerScope)
        {
            base.LoadInScope(assignerScope);


            // This runs after base.LoadInScope, so the base scope is in place before the band
            // meters are bound; the display type is set only after binding.
            assignerScope.BuildAssignerControls(new Dictionary<IBuildsAssignerControl, string>
            {
                {CompMeterLow, "TabCompMeterLow"},
                {CompMeterMid, "TabCompMeterMid"},
                {CompMeterHigh, "TabCompMeterHigh"}
            });

            CompMeterLow.SetMeterDisplayType(MeterDisplayType.MultiBandDynamics);
            CompMeterMid.SetMeterDisplayType(MeterDisplayType.MultiBandDynamics);
            CompMeterHigh.SetMeterDisplayType(MeterDisplayType.MultiBandDynamics);
        }

        /// <summary>
        /// Update the meter display with new values from subscribed slots
        /// </summary>
        public void UpdateCompMeterValues()
        {
            // Each band reads its own meter, so the three arrays are refreshed and announced one
            // after another, Low first.
            CompMeterValueLow = CompMeterLow.GetMeterLevelsAsDoubleArray();
            CompMeterValueMid = CompMeterMid.GetMeterLevelsAsDoubleArray();
            CompMeterValueHigh = CompMeterHigh.GetMeterLevelsAsDoubleArray();
        }
    }

}
