/*
 * Extends the small-screen de-esser view model with an attenuation meter that LoadInScope builds
 * into the assigner scope and UpdateAttenuationMeterValue reads into an array for the tablet.
 */
using System.Collections.Generic;
using PRIRORA.Effects.ViewModels.Dynamics;
using PRIRORA.LiveTabletBridge.MVVM.MeterLevelVms;
using PRIRORA.MeterSlotsLib;
using PRIRORA.UIFramework.Assigner;

namespace PRIRORA.LiveTabletBridge.MVVM.PathProcessing.Effects
{
    public class TabletDeEsserViewModel : DeEsserSmallScreenViewModel
    {
        /// <summary>
        /// Null until UpdateAttenuationMeterValue first runs.
        /// </summary>
        private double[] m_attenMeterValue;
        #region Constructor
        public TabletDeEsserViewModel()
        {
            AttenMeter = new TabletMeteredCompressionLevel();
        }
        #endregion
        #region Properties

        public TabletMeteredCompressionLevel AttenMeter { get; private set; }
        public double[] AttenMeterValue
        {
            get { return m_attenMeterValue; }
            private set
            {
                m_attenMeterValue = value;
                OnPropertyChanged("AttenMeterValue");
            }
        }
        #endregion
        public override void LoadInScope(UIFramework.Assigner.AssignerScope assignerScope)
        {
            base.LoadInScope(assignerScope);
            // The control name is used exactly as spelled here and must match the name in the
            // scope.
            assignerScope.BuildAssignerControls(new Dictionary<IBuildsAssignerControl, string>
            {
                {AttenMeter, "TabletAttentuationMeter"}
            });

            AttenMeter.SetMeterDisplayType(MeterDisplayType.Attenuation30DbDownwardBarGraphType);
        }

        /// <summary>
        /// Each call replaces the array and raises a single notification; no event in this class
        /// triggers it.
        /// </summary>
        public void UpdateAttenuationMeterValue()
        {
            AttenMeterValue = AttenMeter.GetMeterLevelsAsDoubleArray();
        }
    }
}
