// Stand-in for the maker's NetworkTypes library: a command a console control sends about a
// connected tablet (authorise, disconnect).
namespace PRIRORA.NetworkTypes.TabletBridge
{
    public partial class TabletCommandValueEventArgs
    {
    }
}
