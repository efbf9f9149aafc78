// Stand-in for the maker's NetworkConnectionManagerLib library: which components are endpoint masters on the console network.
using PRIRORA.NetworkTypes;

namespace PRIRORA.NetworkConnectionManagerLib
{
    public partial class NetworkConnectionManager
    {
        public static NetworkConnectionManager Instance { get; } = new NetworkConnectionManager();

        public void SetEndpointMaster(NetworkComponentType master, NetworkComponentType endpoint)
        {
        }
    }
}
