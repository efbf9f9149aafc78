// Stand-in for the maker's NetworkTypes library: the console's remote connectivity mode.
namespace PRIRORA.NetworkTypes
{
    public enum ConnectivityMode
    {
        RcsDownSwBootstrap,
        RemoteControlOff,
    }
}
