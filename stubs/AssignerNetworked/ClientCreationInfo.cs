// Stand-in for the maker's AssignerNetworked library: an assigner server the connected assigner is a client of.
using PRIRORA.NetworkTypes;

namespace PRIRORA.AssignerNetworked
{
    public partial class ClientCreationInfo
    {
        public ServerLocation ServerLocation { get; set; }
        public NetworkComponentType ServerNetworkComponentType { get; set; }
    }
}
