// Stand-in for the maker's AssignerNetworked library: the program's assigner; in-process, its servers and clients are plain.
using PRIRORA.AssignerLatencyManagerLib;
using PRIRORA.AssignerLib;
using PRIRORA.NetworkTypes;
using PRIRORA.NetworkUtils.Platform;

namespace PRIRORA.AssignerNetworked
{
    public partial class ConnectedAssigner : Assigner
    {
        public ConnectedAssigner(ServerLocation location, ComponentType componentType, HostNetworkInfo hostNetworkInfo,
            int controlDictionarySize, int functionDictionarySize, AssignerLatencyManager latencyManager,
            bool option1, bool option2, bool option3, ClientCreationInfo[] clients)
        {
            MakeTheAssigner(this);
        }
    }
}
