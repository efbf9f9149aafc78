// Stand-in for the maker's Effects library: the dynamic EQ page (up to four bands) with its threshold, gain and metered curves.
using System.Collections.Generic;
using System.Linq;
using PRIRORA.NetworkTypes;
using PRIRORA.UIFramework.Assigner;

namespace PRIRORA.Effects.ViewModels.Dynamics.DynamicEQ
{
    public partial class DynamicEQViewModel : ContainerViewModel, ILoadsInAssignerScope
    {
        const int MaxBands = 4;

        public DynamicEQViewModel(EffectsRackType type, bool makeLabels, bool makeSidechain, bool makeListen, bool makeMeteredGraph)
        {
            Bands = Enumerable.Range(1, MaxBands).Select(band => new DynamicEQBandViewModel(band)).ToArray();
            MeteredGraph = new DynamicEQMeteredGraphViewModel(StaticGainGraph.GraphCalc);
        }

        public DynamicEQGraphViewModel BelowThreshGraph { get; } = new DynamicEQGraphViewModel(MaxBands);
        public DynamicEQGraphViewModel AboveThreshGraph { get; } = new DynamicEQGraphViewModel(MaxBands);
        public DynamicEQGraphViewModel StaticGainGraph { get; } = new DynamicEQGraphViewModel(MaxBands);
        public DynamicEQGraphViewModel MaxDynamicGainGraph { get; } = new DynamicEQGraphViewModel(MaxBands);
        public DynamicEQMeteredGraphViewModel MeteredGraph { get; }
        public IList<DynamicEQBandViewModel> Bands { get; }
        public DynamicEQBandViewModel SelectedBand => Bands.FirstOrDefault(band => band.IsSelected.BoolLedState);

        public virtual void LoadInScope(AssignerScope assignerScope)
        {
            BelowThreshGraph.LoadInScope(assignerScope, "BelowThresh.BandGraph");
            AboveThreshGraph.LoadInScope(assignerScope, "AboveThresh.BandGraph");
            StaticGainGraph.LoadInScope(assignerScope, "StaticGain.BandGraph");
            MaxDynamicGainGraph.LoadInScope(assignerScope, "MaxDynamicGain.BandGraph");
            MeteredGraph.LoadInScope(assignerScope, "MeteredGraph");
            foreach (DynamicEQBandViewModel band in Bands)
                band.LoadInScope(assignerScope);
        }
    }
}
