// Stand-in for the maker's NetworkTypes library: what a console control asks of a connected tablet.
namespace PRIRORA.NetworkTypes.TabletBridge
{
    public enum TabletConnectionCommand
    {
        ForcefulDisconnection,
        RespondToReAuthorisationRequest,
    }
}
