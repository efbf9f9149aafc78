/*
 * Abstract base for tablet meters. SetMeterDisplayType turns a MeterDisplayType's table scale into
 * linear and dB limits and publishes the scale strings and attack and release deltas as
 * change-notifying properties. GetMeterLevelsAsByteArray reads the first configured meter bar,
 * turns each entry into a 0 to 1 fill, and packs the largest fill behind a bar count for the
 * tablet, updating the clipping flag as it goes. The limits set by the display type clamp the
 * levels, so the type must be set before conversion. Subclasses supply the double-array form.
 */
using System;
using System.Linq;
using System.Text;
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
using PRIRORA.UtilsLib.Ranges;

namespace PRIRORA.LiveTabletBridge.MVVM
{
    public abstract class TabletMeterViewModel : MeterViewModel
    {
        #region Fields

        protected MeterDisplayType m_displayType;

        /// <summary>
        /// These are linear amplitude limits, used to clamp raw levels before the dB conversion.
        /// </summary>
        protected double m_minSignalLevel;

        protected double m_maxSignalLevel;

        /// <summary>
        /// Backing fields for the dB limits, written only through their properties so that the
        /// scale string is rebuilt.
        /// </summary>
        protected double m_minSignalLevelDBs;

        protected double m_maxSignalLevelDBs;

        private double m_attackDelta;
        private double m_releaseDelta;

        private int m_numberOfBars;
        /// <summary>
        /// For Ppm2Gear signals the raw value counts segments out of this many. A value at or above
        /// it counts as clipping.
        /// </summary>
        private int NumberSegmentsInDawMeters = 12;
        private bool m_usingDawMeters;

        private string m_meterScaleAndLevels;

        private string m_meterDeltaScales;
        private string m_meterChangePoints;

        private bool m_isClipping;

        #endregion

        #region Constructors, Destructor

        public TabletMeterViewModel()
        {
            SetMeterDisplayType(MeterDisplayType.FaderMeter);
            MaxDisplayBars = 1;
            
        }
        #endregion
        #region Methods

        public void SetMeterDisplayType(MeterDisplayType type)
        {
            // set the passed in type
            m_displayType = type;

            // calculate & update max signal level and DB value
            m_maxSignalLevel = Math.Pow(10, 0.05 * MeterTableScale.MaxScaleVal(m_displayType));
            MaxScaleLevelDBs = 20 * (Math.Log10(m_maxSignalLevel));

            // calculate & update min signal level and DB value
            // bi-polar meters (like the Trim meter) go from max negative value to max positive value)
            if (type == MeterDisplayType.TrimMeter)
            {
                // Trim meters are symmetric and the minimum is negative, so no logarithm is taken.
                // The dB minimum mirrors the maximum, for example -10 for +10.
                m_minSignalLevel = -m_maxSignalLevel;
                MinScaleLevelDBs = -MaxScaleLevelDBs;
            }
            else
            {
                // For other types the minimum comes from the table, for example -60 dB gives 0.001
                // linear.
                m_minSignalLevel = Math.Pow(10, 0.05 * MeterTableScale.MinScaleVal(m_displayType));
                MinScaleLevelDBs = 20 * (Math.Log10(m_minSignalLevel));
            }

            // no callback to update all of these since a call to set the MaxScaleLevelDBs was already made before
            // and a 2nd call isn't needed here since the min and max scale of the meter don't change
            DeltaScales = MeterTableScale.DeltaScalesAsString(m_displayType);
            ChangePoints = MeterTableScale.ChangePointsAsString(m_displayType);
            // The deltas are read from the MeterSettings singleton each time the display type is
            // set, not tracked afterwards.
            AttackDelta = Singleton<MeterSettings>.Instance.AttackDelta;
            ReleaseDelta = Singleton<MeterSettings>.Instance.ReleaseDelta;
        }

        #endregion

        #region Fields

        public bool IsClipping
        {
            get { return m_isClipping; }
            set
            {
                // Notifies only on a real change, because it is rewritten on every byte-array
                // conversion.
                if (IsClipping != value) {
                    m_isClipping = value;
                    OnPropertyChanged("IsClipping");
                }
            }
        }

        public string MeterScaleAndLevels
        {
            get { return m_meterScaleAndLevels; }
            set
            {
                m_meterScaleAndLevels = value;
                OnPropertyChanged("MeterScaleAndLevels");
            }
        }

        /// <summary>
        /// Setting either dB limit rebuilds MeterScaleAndLevels, so SetMeterDisplayType rebuilds it
        /// twice.
        /// </summary>
        public double MinScaleLevelDBs
        {
            get { return m_minSignalLevelDBs; }
            set
            {
                m_minSignalLevelDBs = value;
                UpdateMeterScaleString();
                OnPropertyChanged("MinScaleLevelDBs");
            }
        }

        public double MaxScaleLevelDBs
        {
            get { return m_maxSignalLevelDBs; }
            set
            {
                m_maxSignalLevelDBs = value;
                UpdateMeterScaleString();
                OnPropertyChanged("MaxScaleLevelDBs");
            }
        }

        public string DeltaScales
        {
            get { return m_meterDeltaScales; }
            set
            {
                m_meterDeltaScales = value;
                OnPropertyChanged("DeltaScales");
            }
        }

        public string ChangePoints
        {
            get { return m_meterChangePoints; }
            set
            {
                m_meterChangePoints = value;
                OnPropertyChanged("ChangePoints");
            }
        }

        public double AttackDelta
        {
            get { return m_attackDelta; }
            private set
            {
                m_attackDelta = value;
                OnPropertyChanged("AttackDelta");
            }
        }

        public double ReleaseDelta
        {
            get { return m_releaseDelta; }
            private set
            {
                m_releaseDelta = value;
                OnPropertyChanged("ReleaseDelta");
            }
        }

        public int NumberOfBars
        {
            get { return m_numberOfBars; }
            set
            {
                if (m_numberOfBars != value)
                {
                    m_numberOfBars = value;
                    OnPropertyChanged("NumberOfBars");
                }
            }
        }

        public bool UsingDawMeters
        {
            get { return m_usingDawMeters; }
            set
            {
                if (m_usingDawMeters != value)
                {
                    m_usingDawMeters = value;
                    OnPropertyChanged("UsingDawMeters");
                }
            }
        }
        #endregion
        #region Methods

        /// <summary>
        /// Utility function to retrieve the meter values as double array for saving to flightcase
        /// (some other places call this function, so please don't remove)
        /// </summary>
        /// <returns>double array of ppm bar values</returns>
        public abstract double[] GetMeterLevelsAsDoubleArray();

        /// <summary>
        /// Utility function to retrieve the meter values as a byte array for the tablet
        /// </summary>
        /// <returns>byte array of meter bar values</returns>
        public byte[] GetMeterLevelsAsByteArray()
        {
            if (SingleMeterBars == null)
            {
                return null;
            }

            int index = 0;
            // Layout: an int holding MaxDisplayBars, then room for MaxDisplayBars doubles, in
            // BitConverter's machine byte order. Only the first double slot is written, with the
            // largest fill. With the default of one bar the array is 12 bytes.
            byte[] data = new byte[(sizeof(int) + (MaxDisplayBars * sizeof(double)))];
            Buffer.BlockCopy(BitConverter.GetBytes(MaxDisplayBars), 0, data, index, sizeof(int));
            index += sizeof(int);
            bool meterClipped = false;

            if (SingleMeterBars != null && SingleMeterBars.Count > 0)
            {
                // assume each value is a double (8 bytes)
                byte[] bytes = new byte[0];

                // this will store the max meter value for the tablet mini-meter
                double currMeterValue = 0;

                // don't use or need the number of meters the meter displays for the tablets,
                // simply grab the configured single meter bar from the meter and display those bars
                if (SingleMeterBars[0].MeterEntries.Count > 0)
                {
                    // The first entry's signal format decides the conversion for every entry in
                    // the loop.
                    SignalFormat signalFmt =
                        MeterSlots.GetSignalFormat(SingleMeterBars[0].MeterEntries[0]);
                    float fillPerSegment = 1.0F / NumberSegmentsInDawMeters;
                    for (int i = 0; (i < MaxDisplayBars) && (i < SingleMeterBars[0].MeterEntries.Count); ++i)
                    {
                        double displayVal = MeterSlots.GetRawMeterValue(SingleMeterBars[0].MeterEntries[i]);

                        if (signalFmt == SignalFormat.Ppm2Gear)
                        {
                            UsingDawMeters = true;
                            // The fill is segments divided by 12, clamped to 0..1. Six segments
                            // gives 0.5, and twelve gives 1 and marks clipping.
                            double meterValueAsFaderFill = (fillPerSegment * displayVal);
                            meterClipped |= displayVal >= NumberSegmentsInDawMeters;
                            meterValueAsFaderFill = Math.Min(1, meterValueAsFaderFill);
                            meterValueAsFaderFill = Math.Max(0, meterValueAsFaderFill);
                            currMeterValue = Math.Max(currMeterValue, meterValueAsFaderFill);
                            bytes = BitConverter.GetBytes(meterValueAsFaderFill);
                        }
                        else
                        {
                            UsingDawMeters = false;
                            meterClipped |= MeterSlots.GetMeterOverload(SingleMeterBars[0].MeterEntries[i]);

                            double displayValDbs;
                            // NaN or non-positive levels map straight to the scale minimum,
                            // avoiding Log10 of zero or a negative. Other levels are clamped to
                            // the linear limits first.
                            if (double.IsNaN(displayVal) || (displayVal <= 0))
                            {
                                displayValDbs = MinScaleLevelDBs;
                            }
                            else
                            {
                                displayValDbs = 20 * Math.Log10(displayVal
                                    .RangeLimit(m_minSignalLevel, m_maxSignalLevel));
                            }

                            double f = MeterTableScale.GetMeterFill(displayValDbs, m_displayType);
                            // Only the largest fill across the entries is kept, and that is what
                            // the tablet receives.
                            currMeterValue = Math.Max(currMeterValue, f);
                            bytes = BitConverter.GetBytes(f);
                        }
                    }
                    // When no entry was processed, bytes is empty, nothing is copied, and the slot
                    // stays zero.
                    Buffer.BlockCopy(BitConverter.GetBytes(currMeterValue), 0, data, index, bytes.Length);
                }
            }

            // Reflects this call only, so it falls back to false when no entry reports clipping or
            // there are no entries.
            IsClipping = meterClipped;

            return data;
        }

        private void UpdateMeterScaleString()
        {
            MeterScaleAndLevels = MeterTableScale.ScaleValuesAndLevelsAsString(m_displayType);
        }
        #endregion
    }
}
