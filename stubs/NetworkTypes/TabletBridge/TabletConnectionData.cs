// Stand-in for the maker's NetworkTypes library: what the console knows about one connected tablet.
namespace PRIRORA.NetworkTypes.TabletBridge
{
    public partial class TabletConnectionData
    {
        public TabletConnectionData(string tabletIpAddress)
        {
            TabletIpAddress = tabletIpAddress;
        }

        public TabletConnectionData(TabletConnectionData other)
            : this(other.TabletIpAddress)
        {
        }

        public string TabletIpAddress { get; }
    }
}
