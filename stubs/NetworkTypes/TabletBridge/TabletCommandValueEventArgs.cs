// Stand-in for the maker's NetworkTypes library: a command a console control sends about a connected tablet
// (authorise, disconnect): the command, tablet and (regularity, regular).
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
