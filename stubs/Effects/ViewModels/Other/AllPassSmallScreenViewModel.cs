// Stand-in for the maker's Effects library: a path's all-pass filter page; in, frequency, Q and order set its phase graph.
using System.Collections.Generic;
using PRIRORA.DisplayUtils;
using PRIRORA.UIFramework.Assigner;

namespace PRIRORA.Effects.ViewModels.Other
{
    public partial class AllPassSmallScreenViewModel : ILoadsInAssignerScope
    {
        public AllPassSmallScreenViewModel()
        {
            AllPassIn.BoolLedStateChanged += (s, e) => UpdateGraph();
            SecondOrder.BoolLedStateChanged += (s, e) => UpdateGraph();
            Frequency.Value.ValueChanged += (s, e) => UpdateGraph();
            Q.Value.ValueChanged += (s, e) => UpdateGraph();
        }

        public string OptionalInstancePrefix { get; set; }
        public AllPassGraphViewModel AllPassControl { get; } = new AllPassGraphViewModel();
        public LedSwitchAssignerControlViewModel AllPassIn { get; } = new LedSwitchAssignerControlViewModel();
        public RealAssignerControlViewModel Frequency { get; } = new RealAssignerControlViewModel();
        public RealAssignerControlViewModel Q { get; } = new RealAssignerControlViewModel();
        public LedSwitchAssignerControlViewModel SecondOrder { get; } = new LedSwitchAssignerControlViewModel();

        public void LoadInScope(AssignerScope scope)
        {
            scope.Extend("AllPass.").BuildAssignerControls(new Dictionary<IBuildsAssignerControl, string>
            {
                { AllPassIn, "AllPassInLed" }, { Frequency, "AllPassFreq" }, { Q, "AllPassQ" }, { SecondOrder, "SecondOrderLed" },
            });
        }

        void UpdateGraph()
        {
            AllPassControl.GraphCalc.SetValues(Frequency.Value.Value, Q.Value.Value, SecondOrder.BoolLedState, AllPassIn.BoolLedState);
        }
    }
}
