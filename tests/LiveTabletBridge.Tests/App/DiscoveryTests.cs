/*
 * Checks the tablet discovery broadcaster. It starts and stops through IsBroadcasting. When a
 * tablet arrives, it returns a TabletBridgeAsyncServer and announces it through ServerCreated.
 * With the process-wide connectivity mode set to RemoteControlOff, an arriving tablet gets no
 * server at all. The mode is put back in a finally block, so later tests see the setting they
 * started with.
 */
using PRIRORA.LiveTabletBridge;
using PRIRORA.NetworkTypes;
using PRIRORA.NetworkTypes.TabletBridge;
using PRIRORA.PriroraCommon.Platform.SettingsViewer;
using PRIRORA.TabletBridge;
using Xunit;

namespace LiveTabletBridge.Tests.App
{
    public class DiscoveryTests
    {
        [Fact]
        public void BroadcasterOpensTaCoServersUnlessRemoteControlIsOff()
        {
            var broadcaster = new TaCoDiscoveryBroadcaster();
            broadcaster.StartBroadcasting();
            Assert.True(broadcaster.IsBroadcasting);

            AsyncServerSocket announced = null;
            // The handler is attached before the tablet arrives; a server created earlier would
            // not be announced to it.
            broadcaster.ServerCreated += s => announced = s;
            AsyncServerSocket server = broadcaster.TabletArrived(new TabletConnectionData("tablet-a"), new ClientCapabilites());
            // The expected server name ends in a space, exactly as asserted.
            Assert.Equal("TaCo Server ", Assert.IsType<TabletBridgeAsyncServer>(server).Name);
            Assert.Same(server, announced);
            Assert.Equal("tablet-a", server.GetRemoteTcpAddress());

            // This setting viewer is shared by the whole process, which is why the earlier value
            // is saved and restored.
            var mode = ConnectivityModeSettingViewer.TheSettingsViewer.CurrentMode;
            ConnectivityMode before = mode.GetValue();
            mode.SetValue(ConnectivityMode.RemoteControlOff);
            try
            {
                Assert.Null(broadcaster.TabletArrived(new TabletConnectionData("tablet-b"), new ClientCapabilites()));
            }
            finally
            {
                mode.SetValue(before);
            }

            broadcaster.StopBroadcasting();
            Assert.False(broadcaster.IsBroadcasting);
        }
    }
}
