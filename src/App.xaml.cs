/*
 * Keeps track of tablet connections and turns authorise and disconnect commands into actions on
 * each connection's server socket. StartNewLiveTabletBridge creates one caretaker per server and
 * routes its connect, data-change and disconnect events, by caretaker instance id, to the Add,
 * Update and Remove methods. Each of those methods republishes the whole connection list through
 * s_controlConnDisplayFunc. ControllerSet authorises a tablet and caches the command by remote
 * address, so the same address rejoining within the window is authorised again without a new
 * command. CreateControllerConnectionAssignerFunctions must run before any connection event, since
 * UpdateControllersList uses s_controlConnDisplayFunc, which is null until then.
 */
using System.Collections.Generic;
using System.Linq;
using PRIRORA.AssignerLib;
using PRIRORA.AssignerLib.FunctionViewer;
using PRIRORA.AssignerLib.Panel;
using PRIRORA.AssignerLib.View.MmAssignerControlView;
using PRIRORA.NetworkTypes;
using PRIRORA.NetworkTypes.TabletBridge;
using PRIRORA.SmallScreen.Shared;
using PRIRORA.PriroraCommon.Platform.SettingsViewer;
using PRIRORA.TabletBridge;
using PRIRORA.TempestUtils;
using PRIRORA.UIFramework.Assigner;
using PRIRORA.ViewModel.ChannelView.Live;

namespace PRIRORA.LiveTabletBridge
{
    /// <summary>
    /// The Tablet Bridge (Tacos) bridges the SmallScreen ViewModels and the tablets connected to it.
    /// It keeps track of the connected tablets, publishes the list of connections through the controller
    /// connection assigner functions, and acts on authorisation and disconnection commands for those tablets.
    /// </summary>
    public partial class App
    {
        /// <summary>
        /// Display function that UpdateControllersList pushes the connection list through; assigned
        /// once in CreateControllerConnectionAssignerFunctions.
        /// </summary>
        private static TabletConnectionAssignerFunction s_controlConnDisplayFunc;

        // 30 minutes in seconds. Shortcut for 60 * 30
        private const int RejoinWithPriorAuthorisationWindowSecs = 60 * 30;

        /// <summary>
        /// Startup work is handed to this object from AppStartup.
        /// </summary>
        private LiveTabletBridgeApp LiveTabletBridgeApp { get; } = new LiveTabletBridgeApp();

        /// <summary>
        /// One caretaker per server instance, keyed by its InstanceIdentifier, giving access to
        /// that connection's server socket and root view model.
        /// </summary>
        private static readonly Dictionary<int, ExternalCommsCaretaker> s_caretakers =
            new Dictionary<int, ExternalCommsCaretaker>();
        /// <summary>
        /// Latest connection data per caretaker instance id; its values, in enumeration order, are
        /// what the displays receive.
        /// </summary>
        private static readonly Dictionary<int, TabletConnectionData> s_allTabletConnections =
            new Dictionary<int, TabletConnectionData>();
        /// <summary>
        /// Cached authorisation commands keyed by address string: written on a successful
        /// authorisation, removed on forceful disconnection, and checked when a tablet connects.
        /// </summary>
        private static readonly Dictionary<string, ReauthorisationEntry> s_deviceAuthorisations =
            new Dictionary<string, ReauthorisationEntry>();

        /// <summary>
        /// Forwards the WPF startup event along with this App instance.
        /// </summary>
        private void AppStartup(object sender, System.Windows.StartupEventArgs e)
        {
            LiveTabletBridgeApp.AppStartup(this, sender, e);
        }

        /// <summary>
        /// Both functions are created at Admin regularity; only the display function is kept, while
        /// the "Controller Set" function routes incoming commands to ControllerSet.
        /// </summary>
        public void CreateControllerConnectionAssignerFunctions()
        {
            s_controlConnDisplayFunc = new TabletConnectionAssignerFunction("ControllerConnFunc",
                                            AssignerRegularity.Admin, 0, 0,
                                            ControllerDisplayChanged);

            new TabletConnectionAssignerFunction("Controller Set", AssignerRegularity.Admin, 0, 0,
                                            ControllerSet);

            ((FunctionViewerControl)ConnectivityModeSettingViewer.TheSettingsViewer.CurrentMode).ValueChanged += CurrentModeOnValueChanged;
        }

        /// <summary>
        /// Switching the connectivity mode to RcsDownSwBootstrap drops every tablet; other modes
        /// leave connections alone.
        /// </summary>
        private void CurrentModeOnValueChanged(object o, System.EventArgs e)
        {
            if (ConnectivityModeSettingViewer.TheSettingsViewer.CurrentMode.GetValue() == ConnectivityMode.RcsDownSwBootstrap)
            {
                ShutdownAllConnections();
            }
        }

        /// <summary>
        /// Dictionary.Add throws if instanceId already has an entry, so a caretaker must report a
        /// disconnect before it reports another connection.
        /// </summary>
        public static void AddClientConnectionData(int instanceId,
                                                   TabletConnectionData updatedData)
        {
            // Find an existing connection with the same IP address as the connection we are adding. This signifies a rejoining connection.
            int matchingEntryInstanceId = -1;
            // Linear scan that stops at the first entry with the same address; -1 is left when no
            // entry matches.
            foreach (KeyValuePair<int, TabletConnectionData> entry in s_allTabletConnections)
            {
                if (entry.Value.TabletIpAddress == updatedData.TabletIpAddress)
                {
                    matchingEntryInstanceId = entry.Key;
                    break;
                }
            }

            if (matchingEntryInstanceId > -1 && s_caretakers.ContainsKey(matchingEntryInstanceId))
            {
                // First, disconnect the previous connection from the same address.
                s_caretakers[matchingEntryInstanceId].GetAsyncServer().Disconnect();
            }

            // The new entry must be added before ControllerSet is called below, because
            // ControllerSet locates its target by scanning this dictionary for the address.
            s_allTabletConnections.Add(instanceId, new TabletConnectionData(updatedData));
            UpdateControllersList();

            // With auto-connect enabled, every new tablet is authorised at Engineer regularity
            // with regular 0, through the same path a manual authorisation takes.
            if (ProcessUtil.AllowTaCoAutoConnectAsEngineer)
            {
                TabletConnectionData tabletData = s_allTabletConnections[instanceId];
                if (tabletData != null)
                {
                    ControllerSet(new TabletCommandValueEventArgs(tabletData, AssignerRegularity.Engineer, 0, TabletConnectionCommand.RespondToReAuthorisationRequest));
                }
            }
            else
            {
                // Restore a prior authorisation for this address if it has not expired yet.
                var ipAddress = updatedData.TabletIpAddress;
                // The address is taken from the incoming data, and the stored command is replayed
                // as it is, so the tablet gets the same regularity and regular it held before.
                if (s_deviceAuthorisations.ContainsKey(ipAddress) && !s_deviceAuthorisations[ipAddress].HasExpired())
                {
                    ControllerSet(s_deviceAuthorisations[ipAddress].Command);
                }
            }
        }

        /// <summary>
        /// Data for an unknown instance id is ignored, but the list is still republished.
        /// </summary>
        public static void UpdateClientConnectionData(int instanceId,
                                                   TabletConnectionData updatedData)
        {
            if (s_allTabletConnections.ContainsKey(instanceId))
            {
                s_allTabletConnections[instanceId] = new TabletConnectionData(updatedData);
            }

            UpdateControllersList();
        }

        /// <summary>
        /// Removing an id that is not present does nothing, but the list is still republished.
        /// </summary>
        public static void RemoveClientConnectionData(int instanceId)
        {
            s_allTabletConnections.Remove(instanceId);
            UpdateControllersList();

            // Restarts the expiry countdown of the cached authorisation for the client
            // that was disconnected
            if (s_caretakers.ContainsKey(instanceId))
            {
                var retaker = s_caretakers[instanceId];
                // A missing server or an empty address skips the countdown restart.
                var remoteTcpAddress = retaker?.GetAsyncServer()?.GetRemoteTcpAddress();
                if (!string.IsNullOrEmpty(remoteTcpAddress) && s_deviceAuthorisations.ContainsKey(remoteTcpAddress))
                {
                    s_deviceAuthorisations[remoteTcpAddress].ResetExpiryCountdown();
                }
            }
        }

        private static void UpdateControllersList()
        {
            // A fresh list is built on every call, so each publication is a full snapshot rather
            // than a change.
            List<TabletConnectionData> connectionDataList = s_allTabletConnections.Select(d => d.Value).ToList();
            s_controlConnDisplayFunc.SendToDisplays(new TabletDataValueEventArgs(connectionDataList));
        }

        /// <summary>
        /// Must be called once per server instance; a repeated InstanceIdentifier makes
        /// Dictionary.Add throw.
        /// </summary>
        public void StartNewLiveTabletBridge(TabletBridgeAsyncServer tabletInstance)
        {
            ExternalCommsCaretaker liveTabletBridgeCaretaker = new LiveTabletBridgeCaretaker();
            liveTabletBridgeCaretaker.Initialise(tabletInstance);

            s_caretakers.Add(liveTabletBridgeCaretaker.InstanceIdentifier, liveTabletBridgeCaretaker);

            // Copied into a local so each lambda sends its events under this caretaker's id.
            int instanceId = liveTabletBridgeCaretaker.InstanceIdentifier;
            tabletInstance.ClientConnected += data => AddClientConnectionData(instanceId, data);
            tabletInstance.ClientDataChanged += data => UpdateClientConnectionData(instanceId, data);
            tabletInstance.ClientDisconnected += () => RemoveClientConnectionData(instanceId);
        }

        /// <summary>
        /// No action is taken when the display value changes.
        /// </summary>
        private void ControllerDisplayChanged(TabletDataValueEventArgs controllerArgs) { }

        /// <summary>
        /// Only TabletCommandValueEventArgs are acted on; the first entry in Connections is the
        /// target, and it is matched to a live instance by address.
        /// </summary>
        private static void ControllerSet(TabletDataValueEventArgs controller)
        {
            if (controller is TabletCommandValueEventArgs controllerArgs)
            {
                TabletConnectionData tabletConnectionData = controllerArgs.Connections.First();
                if (tabletConnectionData == null)
                {
                    return;
                }

                int matchingEntryInstanceId = -1;
                foreach (KeyValuePair<int, TabletConnectionData> entry in s_allTabletConnections)
                {
                    if (entry.Value.TabletIpAddress == tabletConnectionData.TabletIpAddress)
                    {
                        matchingEntryInstanceId = entry.Key;
                        break;
                    }
                }

                switch (controllerArgs.Command)
                {
                    // The cached authorisation is removed before disconnecting, so a reconnect
                    // from that address is not authorised again automatically.
                    case TabletConnectionCommand.ForcefulDisconnection:
                        if (s_caretakers.ContainsKey(matchingEntryInstanceId))
                        {
                            var tacoAsyncServer = s_caretakers[matchingEntryInstanceId].GetAsyncServer();
                            if (s_deviceAuthorisations.ContainsKey(tacoAsyncServer.GetRemoteTcpAddress()))
                            {
                                s_deviceAuthorisations.Remove(tacoAsyncServer.GetRemoteTcpAddress());
                            }
                            tacoAsyncServer.Disconnect();
                        }
                        break;
                    // Admin mode is set from the regularity before the check that may return
                    // early; only after that check passes is the socket authorised and the command
                    // cached.
                    case TabletConnectionCommand.RespondToReAuthorisationRequest:
                        if (s_caretakers.ContainsKey(matchingEntryInstanceId))
                        {
                            AsyncServerSocket connectionServer = s_caretakers[matchingEntryInstanceId].GetAsyncServer();
                            LiveTabletRootVm rootVm = s_caretakers[matchingEntryInstanceId].RootViewModel as LiveTabletRootVm;
                            if (connectionServer != null && rootVm != null)
                            {
                                rootVm.SetAdminMode(controllerArgs.Regularity == AssignerRegularity.Engineer ? true : false);

                                if (!rootVm.CanAssignRegularityRegular(controllerArgs.Regularity, controllerArgs.Regular))
                                {
                                    // If the regularity cannot be assigned, don't take any further actions
                                    return;
                                }

                                connectionServer.SetAsAuthorised();

                                // Regular is passed one lower, so regular 3 selects index 2.
                                rootVm.OnChooseInitialAuxSelection(controllerArgs.Regularity, controllerArgs.Regular - 1);
                                (connectionServer as TabletBridgeAsyncServer)?.SetConnectionStatusMessage(new RegularAndRegularity(controllerArgs.Regularity, controllerArgs.Regular), rootVm.AdminMode);

                                // The entry is replaced each time, with a window of 1800 seconds
                                // (60 * 30); connections with an empty remote address are not
                                // cached.
                                if (connectionServer.GetRemoteTcpAddress().Length > 0)
                                {
                                    s_deviceAuthorisations[connectionServer.GetRemoteTcpAddress()] = 
                                        new ReauthorisationEntry(controllerArgs, RejoinWithPriorAuthorisationWindowSecs);
                                }
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Disconnects all connections to this server that use the given root view model.
        /// </summary>
        public static void StopServerByLiveTabletRootVm(BaseRootViewModel rootVm)
        {
            // Every caretaker sharing the given root view model is disconnected, not just the
            // first one found.
            foreach (KeyValuePair<int, ExternalCommsCaretaker> kvp in s_caretakers)
            {
                if (kvp.Value != null && kvp.Value.RootViewModel == rootVm)
                {
                    kvp.Value.GetAsyncServer()?.Disconnect(new System.Exception("Asked to quit by the Root View Model"));
                }
            }
        }

        /// <summary>
        /// Used to disconnect all the servers when the user has chosen Bootstrap via the TaCo settings viewer.
        /// There is no particular LiveTabletRootVm to disconnect.
        /// </summary>
        public static void ShutdownAllConnections()
        {
            // Servers are collected first so that enumerating s_caretakers has finished before any
            // Disconnect call runs.
            List<AsyncServerSocket> servers = new List<AsyncServerSocket>();
            foreach (KeyValuePair<int, ExternalCommsCaretaker> kvp in s_caretakers)
            {
                if (kvp.Value != null)
                {
                    servers.Add(kvp.Value.GetAsyncServer());
                }
            }

            foreach (AsyncServerSocket server in servers)
            {
                server?.Disconnect(new System.Exception("All taco instances asked to disconnect by the app"));
            }
        }
    }
}
