/*
 * Adapts the transfer-function analyser for the tablet by turning meter slot readings into fixed
 * 320-point arrays. These arrays hold the phase, magnitude, coherence and impulse-response curves,
 * plus a normalized log-frequency x axis. The x positions are rebuilt when the meter slot
 * frequency display changes. Each Update method is polled separately and reads consecutive raw
 * meters described by the first source of its graph. UpdateIR also refreshes the measured-delay
 * text, and it updates the axis labels and origin position only when the two range meters change.
 * CopyToRef sends the current measured delay through SetRefDelayCommand.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using PRIRORA.AssignerLib;
using PRIRORA.Effects.ViewModels.Tools.TransferFunctionAnalyser;
using PRIRORA.MeterSlotsLib;
using PRIRORA.NetworkTypes;
using PRIRORA.UtilsLib.Ranges;

namespace PRIRORA.LiveTabletBridge.MVVM.PathProcessing.Effects
{
    public class TabletTfAnalyserViewModel : TfAnalyserViewModel
    {
        /// <summary>
        /// Every curve array has this many points, and x positions are rebuilt only when the
        /// frequency list has exactly this length.
        /// </summary>
        protected const int NumFppoVals = 320;

        # region-- xvals --

        protected const double XAxisMinFreq = 20.0;
        protected const double XAxisMaxFreq = 20000.0;
        /// <summary>
        /// Index 160, the centre used when reporting how far the impulse peak sits from the middle.
        /// </summary>
        private const int CentreIndex = NumFppoVals / 2;

        /// <summary>
        /// A reused buffer for the x positions, copied out to XMeterValues on each rebuild.
        /// </summary>
        private readonly List<double> m_xVals = Enumerable.Repeat(0.0, NumFppoVals).ToList();

        #endregion

        protected override void OnMeterSlotFreqsCtrlDisplayChanged(object sender, ValueEventArgs args)
        {
            base.OnMeterSlotFreqsCtrlDisplayChanged(sender, args);

            if (MeterSlotFreqs != null && MeterSlotFreqs.Count == NumFppoVals)
            {
                // Positions are log10(f) scaled so that 20 Hz maps to 0 and 20 kHz maps to 1. For
                // example, 1 kHz gives (3 - 1.301) / (4.301 - 1.301) ≈ 0.566.
                var logOriginFreq = Math.Log10(XAxisMinFreq);
                var logMaxFreqDiffFromOrigin = Math.Log10(XAxisMaxFreq) - logOriginFreq;

                for (int i = 0; i < NumFppoVals; i++)
                {
                    // A zero frequency uses a log of 0 instead of log10(0), which is negative
                    // infinity, so it lands at -1.301 / 3 ≈ -0.434.
                    var logOfFreq = MeterSlotFreqs[i].Equals(0.0) ? 0.0 : Math.Log10(MeterSlotFreqs[i]);
                    m_xVals[i] = (logOfFreq - logOriginFreq) / logMaxFreqDiffFromOrigin;
                }

                // ToArray produces a new array each time, so listeners receive a fresh reference
                // rather than the reused buffer.
                XMeterValues = m_xVals.ToArray();
            }
        }

        public TabletTfAnalyserViewModel(bool makeSettingsVm = false, bool makeIrIsVisibleFunction = true)
            : base(makeSettingsVm, makeIrIsVisibleFunction, false)
        {}

        private string m_timeDelayString;

        /// <summary>
        /// Written by UpdateIR from the measured-delay meter, formatted with five decimals.
        /// </summary>
        public string TimeDelayString
        {
            get { return m_timeDelayString; }
            set
            {
                m_timeDelayString = value;
                OnPropertyChanged(nameof(TimeDelayString));
            }
        }

        private double[] m_xMeterValue;

        public double[] XMeterValues
        {
            get { return m_xMeterValue; }
            private set
            {
                m_xMeterValue = value;
                OnPropertyChanged(nameof(XMeterValues));
            }
        }

        private double[] m_phaseMeterValue;

        public double[] PhaseMeterValues
        {
            get { return m_phaseMeterValue; }
            private set
            {
                m_phaseMeterValue = value;
                OnPropertyChanged(nameof(PhaseMeterValues));
            }
        }

        private double[] m_magMeterValue;

        public double[] MagMeterValues
        {
            get { return m_magMeterValue; }
            private set
            {
                m_magMeterValue = value;
                OnPropertyChanged(nameof(MagMeterValues));
            }
        }

        private double[] m_irMeterValue;

        [SuppressMessage("ReSharper", "MemberCanBePrivate.Global")]
        public double[] IRMeterValues
        {
            get { return m_irMeterValue; }
            private set
            {
                m_irMeterValue = value;
                OnPropertyChanged(nameof(IRMeterValues));
            }
        }

        private double[] m_coherenceMeterValue;

        public double[] CoherenceMeterValues
        {
            get { return m_coherenceMeterValue; }
            private set
            {
                m_coherenceMeterValue = value;
                OnPropertyChanged(nameof(CoherenceMeterValues));
            }
        }

        #region -- X Axis --
        
        private string m_xAxisLabelLeft;

        public string XAxisLabelLeft
        {
            get { return m_xAxisLabelLeft; }
            set
            {
                m_xAxisLabelLeft = value;
                OnPropertyChanged(nameof(XAxisLabelLeft));
            }
        }

        private string m_xAxisLabelRight;

        public string XAxisLabelRight
        {
            get { return m_xAxisLabelRight; }
            set
            {
                m_xAxisLabelRight = value;
                OnPropertyChanged(nameof(XAxisLabelRight));
            }
        }

        private double m_originPosition;

        public double OriginPosition
        {
            get { return m_originPosition; }
            private set
            {
                m_originPosition = value;
                OnPropertyChanged(nameof(OriginPosition));
            }
        }

        /// <summary>
        /// The last two IR range readings. UpdateIR compares new readings against them, so labels
        /// change only when the range moves. They start as 0 and 0, so a first reading of exactly
        /// that pair triggers no display update.
        /// </summary>
        private readonly double[] m_xRangeValues = new double[2];

        #endregion

        /// <summary>
        /// Phase, magnitude and coherence all pass raw meter values through UpdateYValues without
        /// any scaling.
        /// </summary>
        public void UpdatePhase()
        {
            PhaseMeterValues = UpdateYValues(GraphPhase.SourceInfoList);
        }

        public void UpdateMag()
        {
            MagMeterValues = UpdateYValues(GraphMag.SourceInfoList);
        }

        public void UpdateIR()
        {
            // Update IR curve:
            IRMeterValues = UpdateImpulseResponseYValues();

            // Update label:
            if ((MeterMeasuredDelay?.SingleMeterBars != null)
                && ((MeterMeasuredDelay.SingleMeterBars?.Count > 0) && (MeterMeasuredDelay.SingleMeterBars[0].MeterEntries.Count > 0)))
            {
                // Only the first entry of the first bar holds the delay.
                var meterEntry = MeterMeasuredDelay.SingleMeterBars[0].MeterEntries[0];

                // Format "f5" rounds to five decimals, so 0.0012345 shows as "0.00123".
                TimeDelayString = MeterSlots
                    .GetRawMeterValueByIndex(meterEntry.MeterNum, meterEntry.MeterType)
                    .ToString("f5");
            }
            // Update X axis labels and NeedleValue:
            if (RefreshXRangeValues())
            {
                UpdateXRangeDisplay();
            }
        }

        public void UpdateCoherence()
        {
            CoherenceMeterValues = UpdateYValues(GraphCoh.SourceInfoList);
        }

        /// <summary>
        /// Reads the same meter entry that UpdateIR displays and passes its raw value to
        /// SetRefDelayCommand, but only if the command exists and CanExecute accepts that value.
        /// Nothing happens when the delay meter has no entries.
        /// </summary>
        public void CopyToRef()
        {
            if ((MeterMeasuredDelay?.SingleMeterBars != null)
                && (MeterMeasuredDelay.SingleMeterBars.Count > 0)
                && (MeterMeasuredDelay.SingleMeterBars[0].MeterEntries.Count > 0))
            {
                var meterEntry = MeterMeasuredDelay.SingleMeterBars[0].MeterEntries[0];
                var copiedRefDelayValue = MeterSlots.GetRawMeterValueByIndex(meterEntry.MeterNum,
                    meterEntry.MeterType);
                if (SetRefDelayCommand != null && SetRefDelayCommand.CanExecute(copiedRefDelayValue))
                {
                    SetRefDelayCommand.Execute(copiedRefDelayValue);
                }
            }
        }

        /// <summary>
        /// Reads up to NumMeters consecutive meters of one type, starting at the first source's
        /// first meter. Sources after the first are ignored. Slots beyond NumMeters and NaN
        /// readings become 0, and a null or empty source list yields 320 zeros.
        /// </summary>
        private double[] UpdateYValues(List<MeterGraphPrepareEventArgs.SourceInfo> source)
        {
            var result = new double[NumFppoVals];
            if (source == null || source.Count == 0)
            {
                return result;
            }

            var meterType = source[0].FirstMeter.MeterType;
            var firstMeterNum = source[0].FirstMeter.MeterNum;
            var numMeters = source[0].NumMeters;

            for (int i = 0; i < NumFppoVals; i++)
            {
                if (i < numMeters)
                {
                    var value = MeterSlots.GetRawMeterValueByIndex(firstMeterNum + i, meterType);
                    result[i] = double.IsNaN(value) ? 0.0 : value;
                }
                else
                {
                    result[i] = 0.0;
                }
            }
            return result;
        }

        private double[] UpdateImpulseResponseYValues()
        {
            var result = new double[NumFppoVals];
            var source = GraphIr.SourceInfoList;

            if (source == null || source.Count == 0)
            {
                return result;
            }

            var meterType = source[0].FirstMeter.MeterType;
            var firstMeterNum = source[0].FirstMeter.MeterNum;
            var numMeters = source[0].NumMeters;

            // In log mode, NaN, non-positive and missing readings get -999 dB; in linear mode they
            // get 0.
            var minY = IrDisplayMode.Value == TfAnalyserIrDisplayMode.Linear ? 0.0 : -999.0;

            var isLogarithmic = IrDisplayMode.Value != TfAnalyserIrDisplayMode.Linear;
            double minDisplayLinearYVal;
            double displayYValRange;
            // The visible window is -1..1 in linear mode and -80..0 dB in log mode.
            if (IrDisplayMode.Value == TfAnalyserIrDisplayMode.Linear)
            {
                minDisplayLinearYVal = -1.0;
                displayYValRange = 2.0;
            }
            else
            {
                minDisplayLinearYVal = -80.0;
                displayYValRange = 80.0;
            }

            // The peak search starts at minY, so in linear mode a slot must have a nonzero
            // magnitude to become the peak. If none qualifies, maxIdx stays 0.
            var maxY = minY;
            var maxIdx = 0;

            for (int i = 0; i < NumFppoVals; i++)
            {
                if (i < numMeters)
                {
                    var value = MeterSlots.GetRawMeterValueByIndex(firstMeterNum + i, meterType);

                    if (double.IsNaN(value))
                    {
                        result[i] = minY;
                    }
                    else if (isLogarithmic)
                    {
                        // Log mode compares peaks by dB value; the linear branch below compares by
                        // absolute value, so a negative spike can be the peak.
                        result[i] = value > 0.0 ? 20 * Math.Log10(value) : minY;

                        if (result[i] > maxY)
                        {
                            maxY = result[i];
                            maxIdx = i;
                        }
                    }
                    else
                    {
                        result[i] = value;

                        var absVal = Math.Abs(result[i]);
                        if (absVal > maxY)
                        {
                            maxY = absVal;
                            maxIdx = i;
                        }
                    }
                }
                else
                {
                    result[i] = minY;
                }
                    

                // Maps each value to a screen fraction with 0 at the top. In linear mode 1 gives 1
                // - (1 + 1) / 2 = 0 and -1 gives 1. In log mode 0 dB gives 0 and -80 dB gives 1,
                // while -999 gives 1 + 919 / 80 ≈ 12.49, since nothing is clamped.
                result[i] = 1.0 - (result[i] - minDisplayLinearYVal)/displayYValRange;
            }

            // A peak at slot 200 gives an offset of 40. With no peak found, the result is 0 - 160
            // = -160.
            IrPeakValueMeterSlotOffsetFromCentre = maxIdx - CentreIndex;

            return result;
        }

        /// <summary>
        /// Returns true only when the first range source has exactly two meters and either reading
        /// differs from the stored pair, which it then overwrites. double.Equals treats NaN as
        /// equal to NaN, so a repeated NaN reading is not counted as a change.
        /// </summary>
        private bool RefreshXRangeValues()
        {
            var xInfoList = GraphIrRange.SourceInfoList;
            if (xInfoList == null || xInfoList.Count == 0 || xInfoList[0] is null)
            {
                return false;
            }

            var meterType = xInfoList[0].FirstMeter.MeterType;
            var firstMeterNum = xInfoList[0].FirstMeter.MeterNum;

            if (xInfoList[0].NumMeters != 2)
            {
                return false;
            }

            var newValues = new[]
            {
                MeterSlots.GetRawMeterValueByIndex(firstMeterNum, meterType),
                MeterSlots.GetRawMeterValueByIndex(firstMeterNum + 1, meterType)
            };

            if (newValues[0].Equals(m_xRangeValues[0]) && newValues[1].Equals(m_xRangeValues[1]))
            {
                return false;
            }

            m_xRangeValues[0] = newValues[0];
            m_xRangeValues[1] = newValues[1];

            return true;
        }

        private void UpdateXRangeDisplay()
        {
            // Format "+0.00;-0.00;0" turns 1.5 into "+1.50", -2 into "-2.00" and 0 into "0". A NaN
            // reading gives an empty label.
            var leftStr = double.IsNaN(m_xRangeValues[0]) ? string.Empty : m_xRangeValues[0].ToString("+0.00;-0.00;0");
            var rightStr = double.IsNaN(m_xRangeValues[1]) ? string.Empty : m_xRangeValues[1].ToString("+0.00;-0.00;0");

            // The setters run only on a real change, so unchanged labels raise no notification.
            if (XAxisLabelLeft != leftStr)
            {
                XAxisLabelLeft = leftStr;
            }

            if (XAxisLabelRight != rightStr)
            {
                XAxisLabelRight = rightStr;
            }

            // For a range of -2..6 the origin is (0 + 2) / 8 = 0.25. A NaN bound fails both
            // comparisons and gives -1.
            if (m_xRangeValues[0] <= 0 && 0 <= m_xRangeValues[1])
            {
                OriginPosition = (0 - m_xRangeValues[0])/(m_xRangeValues[1] - m_xRangeValues[0]);
            }
            else
            {
                OriginPosition = -1.0;
            }
        }

        protected override void UpdateIrManipulationFunctionsValidity(IrManipulation? irManipulation = null)
        {
            // A null irManipulation updates every IR manipulation function; otherwise only the
            // matching one is updated. Each gets its stored validity, with true as the fixed
            // second argument.
            foreach (var keyValuePair in m_irManipulationFunctions.Where(kv => irManipulation == null || kv.Key == irManipulation))
            {
                keyValuePair.Value.SetInputValidity(m_irManipulationInputValidities[keyValuePair.Key], true);
            }
        }
    }
}
