// Stand-in for the maker's Effects library: one of the dynamic EQ's curves; each band's graph control (index band - 1)
// shows the band's filter parameters, and the calculator holds one function per band.
using PRIRORA.DisplayUtils;
using PRIRORA.Effects.ViewModels.EQ;
using PRIRORA.UIFramework.Assigner;

namespace PRIRORA.Effects.ViewModels.Dynamics.DynamicEQ
{
    public partial class DynamicEQGraphViewModel
    {
        readonly EQGraphViewModel[] m_bandGraphs;

        public DynamicEQGraphViewModel(int numBands)
        {
            GraphCalc = new FxEqGraphCalc(numBands);
            m_bandGraphs = new EQGraphViewModel[numBands];
            for (int i = 0; i < numBands; i++)
                m_bandGraphs[i] = new EQGraphViewModel(GraphCalc, i);
        }

        public FxEqGraphCalc GraphCalc { get; }

        public void LoadInScope(AssignerScope assignerScope, string name)
        {
            for (int i = 0; i < m_bandGraphs.Length; i++)
                new AssignerScope { NamePrefix = assignerScope.NamePrefix, Regularity = assignerScope.Regularity, Regular = assignerScope.Regular, Index = i }
                    .BuildAssignerControl(m_bandGraphs[i], name);
        }
    }
}
