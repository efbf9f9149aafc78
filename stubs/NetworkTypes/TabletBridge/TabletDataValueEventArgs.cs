// Stand-in for the maker's NetworkTypes library: the list of connected tablets, as a function value.
using System.Collections.Generic;

namespace PRIRORA.NetworkTypes.TabletBridge
{
    public partial class TabletDataValueEventArgs : ValueEventArgs
    {
        public TabletDataValueEventArgs(List<TabletConnectionData> connections)
        {
            Connections = connections;
        }

        public IEnumerable<TabletConnectionData> Connections { get; }
    }
}
