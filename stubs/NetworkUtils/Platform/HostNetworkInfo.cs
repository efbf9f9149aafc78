// Stand-in for the maker's NetworkUtils library: this machine's network adapters (none are used in-process).
namespace PRIRORA.NetworkUtils.Platform
{
    public partial class HostNetworkInfo
    {
    }
}
