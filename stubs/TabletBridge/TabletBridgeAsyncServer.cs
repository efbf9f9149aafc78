// Stand-in for the maker's TabletBridge library: a tablet session that shows the tablet its connection status.
using PRIRORA.NetworkTypes;

namespace PRIRORA.TabletBridge
{
    public partial class TabletBridgeAsyncServer : AsyncServerSocket
    {
        public TabletBridgeAsyncServer(string name)
            : base(name)
        {
        }

        public RegularAndRegularity StatusRegularAndRegularity { get; private set; }
        public bool StatusAdminMode { get; private set; }

        public void SetConnectionStatusMessage(RegularAndRegularity regularAndRegularity, bool adminMode)
        {
            StatusRegularAndRegularity = regularAndRegularity;
            StatusAdminMode = adminMode;
        }
    }
}
