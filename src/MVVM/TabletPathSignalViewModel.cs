/*
 * Backs an output-signal meter that reports whether any displayed meter entry carries signal or an
 * overload. The constructor sets its MeteredSignalLevel to the return meter type, caches the meter
 * bars, picks bar 0 as the metered info and computes the flags once.
 * UpdateAllMeterDisplayComponents must be called again to refresh HasSignal and IsClipping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using PRIRORA.ChannelView.ViewModels;
using PRIRORA.DisplayUtils;
using PRIRORA.FrontPanel.Shared;
using PRIRORA.GraphicsAssignerLib;
using PRIRORA.MeterSlotsLib;
using PRIRORA.NetworkTypes;
using PRIRORA.Severity;
using PRIRORA.SmallScreen.Shared;
using PRIRORA.UIConfig;
using PRIRORA.UIFramework;
using PRIRORA.UIFramework.Assigner;
using PRIRORA.UtilsLib;

namespace PRIRORA.LiveTabletBridge.MVVM
{
    // view model for the output signal meter
    public class TabletPathSignalViewModel : MeterViewModel
    {
        /// <summary>
        /// Initial dB value handed to the MeteredSignalLevel before any reading.
        /// </summary>
        public const double InitDisplayDbVal = -43;

        #region Backing Variables

        readonly MeteredSignalLevel m_meteredSignalLevel = new MeteredSignalLevel(InitDisplayDbVal);

        readonly List<DisplayUtils.MeterFormatConverter.SingleMeterBarInfo> m_singleMeterBarsCache = new List<DisplayUtils.MeterFormatConverter.SingleMeterBarInfo>();

        #endregion

        #region Constructors, Destructor

        public TabletPathSignalViewModel()
        {
            m_meteredSignalLevel.SetMeterDisplayType(MeterDisplayType.ReturnMeter);

            // cache the meter bars since they don't change
            m_singleMeterBarsCache.Clear();
            // If SingleMeterBars is null at construction, the cache stays empty and MeterInfo
            // becomes null.
            if (SingleMeterBars != null)
                m_singleMeterBarsCache.AddRange(SingleMeterBars);

            m_meteredSignalLevel.Reset();

            UpdateMeterInfoCache();
            UpdateAllMeterDisplayComponents();
        }
        #endregion
        #region Fields

        private bool m_isClipping;
        public bool IsClipping
        {
            get { return m_isClipping; }
            set
            {
                if (m_isClipping == value) return;
                m_isClipping = value;
                OnPropertyChanged("IsClipping");
            }
        }

        private bool m_hasSignal;
        public bool HasSignal
        {
            get { return m_hasSignal; }
            set
            {
                if (m_hasSignal == value) return;
                m_hasSignal = value;
                OnPropertyChanged("HasSignal");
            }
        }
        #endregion
        #region Methods

        /// <summary>
        /// Caches the meter-level info a meter bar displayed within the meter, this caching will happen
        /// when the number of meter bars is updated or changes
        /// </summary>
        private void UpdateMeterInfoCache()
        {
            const int displayBarIndex = 0;
            // Only bar 0 is ever used. The bounds check turns an empty cache into null rather than
            // an exception.
            m_meteredSignalLevel.MeterInfo = displayBarIndex >= 0 && displayBarIndex < m_singleMeterBarsCache.Count
                ? m_singleMeterBarsCache[displayBarIndex]
                : null;
        }

        /// <summary>
        /// Update displayed values and indicators
        /// </summary>
        public void UpdateAllMeterDisplayComponents()
        {
            bool anyMeterOvered = false;
            bool anyHasSignal = false;

            if (SingleMeterBars != null && SingleMeterBars.Count > 0)
            {
                // Scans the first bar's entries, up to MaxDisplayBars of them. Signal means a
                // finite raw value above zero, and an overload from any entry sets clipping.
                for (int ppmIndex = 0; (ppmIndex < MaxDisplayBars) && (ppmIndex < SingleMeterBars[0].MeterEntries.Count); ppmIndex++)
                {
                    double displayVal = MeterSlots.GetRawMeterValue(SingleMeterBars[0].MeterEntries[ppmIndex]);
                    if ((!Double.IsNaN(displayVal)) && (displayVal > 0.0))
                    {
                        anyHasSignal = true;
                    }
                    anyMeterOvered |= MeterSlots.GetMeterOverload(SingleMeterBars[0].MeterEntries[ppmIndex]);
                }
            }

            // Both flags become false when there are no bars or entries.
            HasSignal = anyHasSignal;
            IsClipping = anyMeterOvered;
        }

        #endregion
    }
}
