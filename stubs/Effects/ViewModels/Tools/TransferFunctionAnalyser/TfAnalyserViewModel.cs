// Stand-in for the maker's Effects library: the transfer-function analyser; its graphs are fed by runs of meter slots.
using System;
using System.Collections.Generic;
using System.Windows.Input;
using PRIRORA.NetworkTypes;
using PRIRORA.UIFramework.Assigner;

namespace PRIRORA.Effects.ViewModels.Tools.TransferFunctionAnalyser
{
    public partial class TfAnalyserViewModel : ContainerViewModel, ILoadsInAssignerScope
    {
        readonly DisplayHookViewModel m_meterSlotFreqs = new DisplayHookViewModel();
        readonly InputViewModel m_refDelay = new InputViewModel();

        protected IDictionary<IrManipulation, IrManipulationFunction> m_irManipulationFunctions = new Dictionary<IrManipulation, IrManipulationFunction>();
        protected IDictionary<IrManipulation, bool> m_irManipulationInputValidities = new Dictionary<IrManipulation, bool>();

        public TfAnalyserViewModel(bool makeSettingsVm, bool makeIrIsVisibleFunction, bool makeLabels)
        {
            AddChildren(GraphPhase = new MeterGraphViewModel(), GraphMag = new MeterGraphViewModel(), GraphCoh = new MeterGraphViewModel(),
                GraphIr = new MeterGraphViewModel(), GraphIrRange = new MeterGraphViewModel(), MeterMeasuredDelay = new MeterViewModel(),
                IrDisplayMode = new IrDisplayModeViewModel(), m_meterSlotFreqs, m_refDelay);
            SetRefDelayCommand = new RefDelayCommand(m_refDelay);
            m_meterSlotFreqs.Displayed += OnMeterSlotFreqsCtrlDisplayChanged;
        }

        public MeterGraphViewModel GraphPhase { get; }
        public MeterGraphViewModel GraphMag { get; }
        public MeterGraphViewModel GraphCoh { get; }
        public MeterGraphViewModel GraphIr { get; }
        public MeterGraphViewModel GraphIrRange { get; }
        public MeterViewModel MeterMeasuredDelay { get; }
        public IrDisplayModeViewModel IrDisplayMode { get; }
        public ICommand SetRefDelayCommand { get; }
        public IList<double> MeterSlotFreqs { get; private set; }
        public int IrPeakValueMeterSlotOffsetFromCentre { get; set; }

        public virtual void LoadInScope(AssignerScope assignerScope)
        {
            assignerScope.BuildAssignerControls(new Dictionary<IBuildsAssignerControl, string>
            {
                { GraphPhase, "Graph.Phase" },
                { GraphMag, "Graph.Mag" },
                { GraphCoh, "Graph.Coh" },
                { GraphIr, "Graph.Ir" },
                { GraphIrRange, "Graph.IrRange" },
                { MeterMeasuredDelay, "Meter.MeasuredDelay" },
                { IrDisplayMode, "IrDisplayMode" },
                { m_meterSlotFreqs, "MeterSlotFreqs" },
                { m_refDelay, "CopyToRefDelayStr" }
            });
            UpdateIrManipulationFunctionsValidity();
        }

        protected virtual void OnMeterSlotFreqsCtrlDisplayChanged(object sender, ValueEventArgs args)
        {
            MeterSlotFreqs = (args as RealListValueEventArgs)?.Values;
        }

        protected virtual void UpdateIrManipulationFunctionsValidity(IrManipulation? irManipulation = null)
        {
            foreach (var pair in m_irManipulationFunctions)
                if (irManipulation == null || pair.Key == irManipulation)
                    pair.Value.SetInputValidity(m_irManipulationInputValidities[pair.Key], false);
        }
    }
}
