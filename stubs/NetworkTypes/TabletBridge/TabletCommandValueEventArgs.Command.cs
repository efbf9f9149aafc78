// Stand-in for the maker's NetworkTypes library: the command, tablet and (regularity, regular) of a tablet command.
using System.Collections.Generic;

namespace PRIRORA.NetworkTypes.TabletBridge
{
    public partial class TabletCommandValueEventArgs : TabletDataValueEventArgs
    {
        public TabletCommandValueEventArgs(TabletConnectionData connection, AssignerRegularity regularity, int regular, TabletConnectionCommand command)
            : base(new List<TabletConnectionData> { connection })
        {
            Regularity = regularity;
            Regular = regular;
            Command = command;
        }

        public AssignerRegularity Regularity { get; }
        public int Regular { get; }
        public TabletConnectionCommand Command { get; }
    }
}
