using PRIRORA.PriroraCommon.Platform.SettingsViewer;
using PRIRORA.TabletBridge;

namespace PRIRORA.LiveTabletBridge
{
    /// <summary>
    /// Broadcast accessible local client IP address and port to the iPad
    /// </summary>
    class TaCoDiscoveryBroadcaster : UdpDiscoveryBroadcaster
    {
        protected override AsyncServerSocket CreateNewAsyncServerInstance()
        {
            // The name string includes a trailing space.
            return new TabletBridgeAsyncServer("TaCo Server ");
        }

        public override  bool AllowingConnections()
        {
            // Connections are refused only when the connectivity mode is RemoteControlOff; every
            // other mode allows them.
            return (ConnectivityModeSettingViewer.TheSettingsViewer.CurrentMode.GetValue() != NetworkTypes.ConnectivityMode.RemoteControlOff);

        }
    }
}
