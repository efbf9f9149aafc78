/*
 * Extends the bus compressor view model with a tablet compression meter. The meter is built into
 * the assigner scope after the base controls and is read on demand into an array the tablet binds
 * to. LoadInScope must run before UpdateCompMeterValue has a connected meter to read.
 */
using System.Collections.Generic;
using PRIRORA.Effects.ViewModels.Dynamics;
using PRIRORA.LiveTabletBridge.MVVM.MeterLevelVms;
using PRIRORA.MeterSlotsLib;
using PRIRORA.UIFramework.Assigner;

namespace PRIRORA.LiveTabletBridge.MVVM.PathProcessing.Effects
{
    /// <summary>
    /// A slightly modified version of standard BusCompViewModel
    /// Used to add a few meters for the tablet
    /// </summary>
    public class TabletBusCompViewModel : BusCompViewModel
    {
        /// <summary>
        /// Backing field for CompMeterValue; it stays null until UpdateCompMeterValue first runs.
        /// </summary>
        private double[] m_compMeterValue;
        #region Constructor

        public TabletBusCompViewModel()
        {
            // Initializing the new meters
            CompMeter = new TabletMeteredCompressionLevel();
        }

        #endregion

        #region Properties

        public TabletMeteredCompressionLevel CompMeter { get; private set; }
        public double[] CompMeterValue
        {
            get { return m_compMeterValue; }
            private set
            {
                m_compMeterValue = value;
                OnPropertyChanged("CompMeterValue");
            }
        }

        #endregion

        public override void LoadInScope(AssignerScope assignerScope)
        {
            base.LoadInScope(assignerScope);
            // loading the meters
            assignerScope.BuildAssignerControls(new Dictionary<IBuildsAssignerControl, string>
            {
                {CompMeter, "TabCompressionMeter"}
            });

            // The display type is set only after the meter has been built into the scope.
            CompMeter.SetMeterDisplayType(MeterDisplayType.CompressionMeter19dBBipolar);
        }

        /// <summary>
        /// No event in this class calls this. Each call replaces the whole array and raises one
        /// change notification, so the tablet sees new levels only as often as this is called.
        /// </summary>
        public void UpdateCompMeterValue()
        {
            CompMeterValue = CompMeter.GetMeterLevelsAsDoubleArray();
        }
    }
}
