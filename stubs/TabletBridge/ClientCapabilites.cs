// Stand-in for the maker's TabletBridge library: what a tablet app says it can do when it says hello.
namespace PRIRORA.TabletBridge
{
    public partial class ClientCapabilites
    {
    }
}
