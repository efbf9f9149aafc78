// Stand-in for the maker's NetworkTypes library: where a control lives.
namespace PRIRORA.NetworkTypes
{
    public enum AssignerControlLocation
    {
        BridgedPanel = 0,
        Center,
        ControlSurface,
        Controls,
        Custom,
        DomainController,
        GraphicsUnit,
        Local,
        LocalControlScreen,
        Main,
        Middle,
        NETWORK,
        None,
        PREFERENCES_PANEL,
        Page1,
        Primary,
        SceneryLeft,
        ScreenInstance,
        Tablet,
        TabletExtendedDisplay,
        Tcpa,
    }
}
