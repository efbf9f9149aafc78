// Stand-in for the maker's NetworkTypes library: the kind of component on the console network.
namespace PRIRORA.NetworkTypes
{
    public enum NetworkComponentType
    {
        BlackboxJobFunction,
        CLiveTouchPanelCmdTaCoBridge,
        MasterRouterServerApp,
        SwapJobFunction,
    }
}
