// Stand-in for the maker's Effects library: the FFT analyser (RTA). Each source is 320 consecutive meter slots of
// linear magnitude; each finished data series is recorded as dB per slot and source into a rolling history.
using System;
using System.Collections.Generic;
using System.Linq;
using PRIRORA.MeterSlotsLib;
using PRIRORA.NetworkTypes;
using PRIRORA.UIFramework.Assigner;

namespace PRIRORA.Effects.ViewModels.Tools
{
    public partial class FftAnalyserViewModel : ContainerViewModel, ILoadsInAssignerScope
    {
        const int NumSlots = 320, MaxSources = 2, MaxHistoryFrames = 200;

        readonly DisplayHookViewModel m_slotFreqs = new DisplayHookViewModel();
        bool m_running;

        public FftAnalyserViewModel(bool makeLabels, bool makeSpectrogram)
        {
            AddChildren(Graph = new MeterGraphViewModel(), Difference = new LedSwitchAssignerControlViewModel(),
                SpecgramMode = new LedSwitchAssignerControlViewModel(), UserSlotIndex = new RealAssignerControlViewModel(), m_slotFreqs);
            Difference.BoolLedStateChanged += (s, e) => PlotSourceDifference = Difference.BoolLedState;
            m_slotFreqs.Displayed += OnSlotFreqsControlDisplayChanged;
        }

        public static TimeSpan HistoryLength { get; } = TimeSpan.FromSeconds(10);

        public static HeatMap GetHeatMap(FftAnalyserDisplay display)
        {
            return display == FftAnalyserDisplay.Difference ? new HeatMap(-60, 60) : new HeatMap(-60, 0);
        }

        public event Action HistoryChanged;
        public event Action CurrentDataSeriesFinished;

        public MeterGraphViewModel Graph { get; }
        public LedSwitchAssignerControlViewModel Difference { get; }
        public LedSwitchAssignerControlViewModel SpecgramMode { get; }
        public RealAssignerControlViewModel UserSlotIndex { get; }
        public IList<double> SlotFreqs { get; private set; }
        public bool PlotSourceDifference { get; protected set; }
        public List<double[][]> History { get; private set; } = new List<double[][]>();

        public void FirstViewAttached()
        {
            m_running = true;
        }

        // Records the sources' current slots (as dB) as one data series; the meter feed calls this per update.
        public void FinishDataSeries()
        {
            if (!m_running || Graph.SourceInfoList == null || Graph.SourceInfoList.Count == 0)
                return;
            History.Add(Graph.SourceInfoList.Take(MaxSources).Select(source => Enumerable.Range(0, NumSlots)
                .Select(i => 20 * Math.Log10(MeterSlots.GetRawMeterValueByIndex(source.FirstMeter.MeterNum + i, source.FirstMeter.MeterType)))
                .ToArray()).ToArray());
            if (History.Count > MaxHistoryFrames)
                History.RemoveAt(0);
            CurrentDataSeriesFinished?.Invoke();
        }

        public virtual void LoadInScope(AssignerScope assignerScope)
        {
            assignerScope.BuildAssignerControls(new Dictionary<IBuildsAssignerControl, string>
            {
                { Graph, "Graph" },
                { Difference, "Difference" },
                { SpecgramMode, "SpecgramMode" },
                { UserSlotIndex, "UserSlotIndex" },
                { m_slotFreqs, "SlotFreqs" }
            });
        }

        // New slot frequencies make the recorded history meaningless, so it starts again.
        protected virtual void OnSlotFreqsControlDisplayChanged(object sender, ValueEventArgs args)
        {
            SlotFreqs = (args as RealListValueEventArgs)?.Values;
            History = new List<double[][]>();
            HistoryChanged?.Invoke();
        }
    }
}
