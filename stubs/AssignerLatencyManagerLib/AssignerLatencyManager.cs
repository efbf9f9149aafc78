// Stand-in for the maker's AssignerLatencyManagerLib library: the assigner's latency mode on a console.
using PRIRORA.AssignerNetworked;

namespace PRIRORA.AssignerLatencyManagerLib
{
    public partial class AssignerLatencyManager
    {
        public AssignerLatencyManager(AssignerLatencyMode mode)
        {
        }
    }
}
