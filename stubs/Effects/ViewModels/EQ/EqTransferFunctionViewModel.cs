// Stand-in for the maker's Effects library: the parametric EQ's transfer function; calculator functions run HPF, LPF, band 1, band 2 ...
using System.Collections.Generic;
using PRIRORA.DisplayUtils;
using PRIRORA.UIFramework.Assigner;

namespace PRIRORA.Effects.ViewModels.EQ
{
    public partial class EqTransferFunctionViewModel
    {
        readonly EQGraphViewModel[] m_bands;

        public EqTransferFunctionViewModel(int numBands)
        {
            GraphCalc = new FxEqGraphCalc(numBands + 2);
            HPFGraph = new EQGraphViewModel(GraphCalc, 0);
            LPFGraph = new EQGraphViewModel(GraphCalc, 1);
            m_bands = new EQGraphViewModel[8];
            for (int i = 0; i < numBands; i++)
                m_bands[i] = new EQGraphViewModel(GraphCalc, i + 2);
        }

        public FxEqGraphCalc GraphCalc { get; }
        public EQGraphViewModel HPFGraph { get; }
        public EQGraphViewModel LPFGraph { get; }
        public EQGraphViewModel Band1Graph => m_bands[0];
        public EQGraphViewModel Band2Graph => m_bands[1];
        public EQGraphViewModel Band3Graph => m_bands[2];
        public EQGraphViewModel Band4Graph => m_bands[3];
        public EQGraphViewModel Band5Graph => m_bands[4];
        public EQGraphViewModel Band6Graph => m_bands[5];
        public EQGraphViewModel Band7Graph => m_bands[6];
        public EQGraphViewModel Band8Graph => m_bands[7];

        public void LoadInScope(AssignerScope assignerScope)
        {
            var controls = new Dictionary<IBuildsAssignerControl, string> { { HPFGraph, "DisplayHPFGraph" }, { LPFGraph, "DisplayLPFGraph" } };
            for (int i = 0; i < m_bands.Length && m_bands[i] != null; i++)
                controls.Add(m_bands[i], "DisplayBand" + (i + 1) + "Graph");
            assignerScope.BuildAssignerControls(controls);
        }
    }
}
