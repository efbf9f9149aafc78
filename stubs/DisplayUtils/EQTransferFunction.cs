// Stand-in for the maker's DisplayUtils library: an EQ's transfer function, one graph per section (HPF 0, LPF 1, bands 2 on) over one calculator.
using System.Linq;

namespace PRIRORA.DisplayUtils
{
    public partial class EQTransferFunction
    {
        readonly EQGraphViewModel[] m_graphs;

        public EQTransferFunction(int numBands)
        {
            GraphCalc = new EQMultiGraphCalc(numBands + 2);
            m_graphs = Enumerable.Range(0, numBands + 2).Select(i => new EQGraphViewModel(GraphCalc, i)).ToArray();
        }

        public EQMultiGraphCalc GraphCalc { get; }
        public EQGraphViewModel HPFGraph => m_graphs[0];
        public EQGraphViewModel LPFGraph => m_graphs[1];
        public EQGraphViewModel Band1Graph => m_graphs[2];
        public EQGraphViewModel Band2Graph => m_graphs[3];
        public EQGraphViewModel Band3Graph => m_graphs[4];
        public EQGraphViewModel Band4Graph => m_graphs[5];
    }
}
