/*
 * Configures and sequences start-up for a tablet bridge application with no window of its own,
 * then begins announcing the bridge to TaCos once the connection is reported active. The configure
 * overrides add keyed init parameters and queue named init entries into three sections. Entries
 * within a section run in the order they are added. The connection-active control, created during
 * init, triggers a one-time start of the discovery broadcaster. The broadcaster's ServerCreated
 * event hands each new server to the application, and shutdown stops the broadcaster after the
 * base shutdown tasks.
 */
using System;

using PRIRORA.ProjectLib;
using PRIRORA.AssignerLib;
using PRIRORA.UIFramework;
using PRIRORA.PriroraUtils;
using PRIRORA.GraphicsAssignerLib;
using PRIRORA.NetworkTypes;
using PRIRORA.TabletBridge;
using PRIRORA.FrontPanel.Shared;
using PRIRORA.NetworkConnectionManagerLib;
using PRIRORA.PriroraCommon.AppInit;
using PRIRORA.MeterDataReceiverLib;
using PRIRORA.NetworkDatabaseLib;
using PRIRORA.NetworkUtils.Platform;
using PRIRORA.StatusBarLib;
using PRIRORA.PriroraCommon.Platform;
using PRIRORA.UIFramework.Assigner;
using PRIRORA.UtilsLib;
using PRIRORA.CmdInterp;
using PRIRORA.ViewModel.ConsoleConfig;

namespace PRIRORA.LiveTabletBridge
{
    /// <summary>
    /// Holds the discovery broadcaster and the connection-active control that together decide when
    /// broadcasting starts and stops.
    /// </summary>
    internal sealed class LiveTabletBridgeApp : PriroraWpfApp
    {
        /// <summary>
        /// Null until the "Connection Data Control Listener" init entry runs; kept so the change
        /// handler can detach itself after the first active report.
        /// </summary>
        private EventAssignerControl m_connectionActiveCtrl;

        /// <summary>
        /// Created with the application and used for its whole life: started by
        /// ConnActiveDisplayChanged and stopped in DoShutDownTasks.
        /// </summary>
        private TaCoDiscoveryBroadcaster TacoDiscoveryBroadcaster { get; } = new TaCoDiscoveryBroadcaster();

        #region Construction

        public LiveTabletBridgeApp()
        {
            // Subscribed here, before broadcasting can start, so no created server is missed. The
            // cast throws if the broadcaster reports any server type other than
            // TabletBridgeAsyncServer, and the null-conditional call does nothing when App is not
            // an App.
            TacoDiscoveryBroadcaster.ServerCreated += server => (App as App)?.StartNewLiveTabletBridge((TabletBridgeAsyncServer)server);
        }

        #endregion

        #region Override functions

        protected override void ConfigureInitParameters()
        {
            // Base parameters are added first, and this method's entries follow them.
            base.ConfigureInitParameters();

            // AddWpfInitSections initializations
            InitParameters.AddParameter("AddWpfInitSections.IsAssignerServer", true);
            InitParameters.AddParameter("AddWpfInitSections.HasProjectClient", true);
            InitParameters.AddParameter("AddWpfInitSections.HasTelnetAccessControl", true);

            // InitTelnetAndSeverity initialisations
            InitParameters.AddParameter("InitTelnetAndSeverity.Prompt", "TabletBridge");
            // Telnet access listens on this port with the "TabletBridge" prompt, and console
            // reading is turned off.
            InitParameters.AddParameter("InitTelnetAndSeverity.TelnetPort", 2334);
            InitParameters.AddParameter("InitTelnetAndSeverity.ReadFromConsole", false);

            // DetectNetworkAdapters initialisations
            InitParameters.AddParameter("DetectNetworkAdapters.DetectionScope", DetectionScope.AllAdaptersAndAllInstances);

            // StartNetworkDatabaseDiscovery initialisations
            InitParameters.AddParameter("StartNetworkDatabaseDiscovery.NetworkComponentType", NetworkComponentType.CLiveTouchPanelCmdTaCoBridge);

            // RegisterWithSystemStartSequencer initialisations
            InitParameters.AddParameter<string>("RegisterWithSystemStartSequencer.AppName", "CLive.LiveTabletBridge");
            InitParameters.AddParameter<bool>("RegisterWithSystemStartSequencer.HasGui", true);

            // These three thresholds rise from normal to high to maximum.
            long maximumMemoryUse = 2308544921;
            long highMemoryUse = 1932735283;
            // Normal is 85 percent of high, truncated by the cast: 1932735283 × 0.85 =
            // 1642824990.55, stored as 1642824990.
            long normalMemoryUse = (long)(highMemoryUse * 0.85);
            InitParameters.AddParameter<long>("GarbageTest.MaximumMemoryUse", maximumMemoryUse);
            InitParameters.AddParameter<long>("GarbageTest.HighMemoryUse", highMemoryUse);
            InitParameters.AddParameter<long>("GarbageTest.NormalMemoryUse", normalMemoryUse);
            // The first operand is cast to long so the product is computed as long: 50 × 1024 ×
            // 1024 = 52428800, and the next line gives 200 × 1024 × 1024 = 209715200.
            InitParameters.AddParameter<long>("GarbageTest.PhysicalMemoryTraceDelta", (long)50 * 1024 * 1024);
            InitParameters.AddParameter<long>("GarbageTest.GcMemoryTraceDelta", (long)200 * 1024 * 1024);

            // InitPriroraCommon initialisation
            PriroraCommonInitFlags priroraCommonInitFlags = PriroraCommonInitFlags.CatchCoreFullExceptionFilter
            | PriroraCommonInitFlags.UiFramework | PriroraCommonInitFlags.UiFrameworkFunctionViewer
            | PriroraCommonInitFlags.UiFrameworkEmulatedHardware | PriroraCommonInitFlags.ProjectClientDownloadFailureUi;
            // The selected init options are combined into one value with bitwise OR.
            InitParameters.AddParameter<PriroraCommonInitFlags>("InitPriroraCommon.PriroraCommonInitFlags", priroraCommonInitFlags);
        }

        protected override void ConfigureInitOrder()
        {
            // Base entries are placed first, then this app's entries are appended to the ends of
            // the three sections.
            base.ConfigureInitOrder();

            AddEntriesToNonDispatcherInitBeginSection(GetWpfAppNonDispatcherBeginInitSection());
            AddEntriesToNonDispatcherInitMidSection(GetWpfAppNonDispatcherMiddleInitSection());
            AddEntriesToDispatcherInitMainSection(GetWpfAppDispatcherMainInitSection());
        }

        protected override void ConfigureNetworkGroupSettings(InitParameters parameters)
        {
            // Sets the endpoint master for the MasterRouterServerApp and SwapJobFunction component
            // types; the parameters argument is not read.
            NetworkConnectionManager.Instance.SetEndpointMaster(NetworkComponentType.MasterRouterServerApp, NetworkComponentType.SwapJobFunction);

            AssignerControlViewModel.SetSurfaceIdProvider(Singleton<SurfaceIdProvider>.Instance);
        }

        protected override Assigner CreateAssigner(InitParameters parameters)
        {
            // Supplies the app's own assigner type in place of a generic one.
            return new LiveTabletBridgeAssigner();
        }

        /// <summary>
        /// Left empty so that no application window is shown.
        /// </summary>
        protected override void ShowAppWindow(InitParameters parameters)
        {
        }

        private void AddEntriesToNonDispatcherInitBeginSection(InitSection initSection)
        {
            // Initialise the status bar
            initSection.AddLast(CreateInitElement("Status Bar",
                                                  initParameters =>
                                                  {
                                                      // The status bar is registered with Admin regularity
                                                      // and index 0.
                                                      Singleton<StatusBar>.Instance.Initialise("Tablet Bridge Status Bar", AssignerRegularity.Admin, 0);
                                                  }));

            // Meter data receiver
            initSection.AddLast(CreateInitElement("Meter Data Receiver",
                                                  initParameters => { Singleton<MeterDataReceiver>.Instance.Init(MeterDataChannel.Channel6); }));

            // Must come before the next entry, which reads Singleton<Project>.Instance.Client, and
            // before "Set Project Client Ready For Load".
            initSection.AddLast(CreateInitElement("Local Project Client",
                                                  initParameters =>
                                                  {
                                                      Singleton<Project>.Instance.InitClient(new LiveTabletProjectClientInit());
                                                      // Keeps the project client on the app as well as on
                                                      // the singleton.
                                                      ProjectClient = Singleton<Project>.Instance.Client;
                                                  }));
            initSection.AddLast(CreateInitElement("Generic Storage Project Items",
                                                  initParameters =>
                                                  {
                                                      // Builds the generic storage dictionary for the
                                                      // eWisMode item type only, over the client created
                                                      // by the previous entry.
                                                      new GenericFunctionLib.GenericStorageProjectItemDictionary(Singleton<Project>.Instance.Client,
                                                                                                                 new[] { GenericFunctionLib.GenericStorageProjectItemType
                                                                                                                     .eWisMode });   }));

            initSection.AddLast(CreateInitElement("Layer Manager",
                                                  initParameters =>
                                                  {
                                                      // The flags are set before EnsureCreation, so the
                                                      // layer manager is created with all layers.
                                                      LayerManager.Flags = LayerManagerFlags.eAllLayers;
                                                      Singleton<LayerManager>.Instance.EnsureCreation();
                                                  }));

            // Asks the application to create its controller connection assigner functions; this is
            // skipped when App is not an App.
            initSection.AddLast(CreateInitElement("Controller Connection AssignerFunctions",
                                                  initParameters =>
                                                  {
                                                      (App as App)?.CreateControllerConnectionAssignerFunctions();
                                                  }));

            initSection.AddLast(CreateInitElement("Tablet Bridge Commands",
                                                  initParameters =>
                                                  {
                                                      // Registers three console commands. The first two
                                                      // call UdpDiscoveryBroadcaster directly, and the
                                                      // third goes through ShowBridgeRegistrations to read
                                                      // its index argument.
                                                      Singleton<Interp>.Instance.AddCmd(new Cmd("BRidges", "List Bridge Info",
                                                                                                UdpDiscoveryBroadcaster.PrintBridgeDiagnostics));
                                                      Singleton<Interp>.Instance.AddCmd(new Cmd("PRotobufFilegen", "Generate Protobuf File",
                                                                                                UdpDiscoveryBroadcaster.GenerateProtobufFile));
                                                      Singleton<Interp>.Instance.AddCmd(new Cmd("SHOWBridgeRegistrations",
                                                                                                "<index> Shows the full list of registrations for the specified bridge instance",
                                                                                                ShowBridgeRegistrations));
                                                  }));
        }

        private void AddEntriesToNonDispatcherInitMidSection(InitSection initSection)
        {
            initSection.AddLast(CreateInitElement("Connection Data Control Listener", initParameters =>
            {
                // The control must be created and subscribed before AssignByName, so that values
                // arriving after assignment reach ConnActiveDisplayChanged.
                m_connectionActiveCtrl = new EventAssignerControl("FrontPanelConnActiveCtrl", AssignerRegularity.Event, 0, 0);
                m_connectionActiveCtrl.DisplayChanged += ConnActiveDisplayChanged;
                Assigner.TheAssigner.AssignByName(m_connectionActiveCtrl, "ConnectionActive",
                    AssignerRegularity.Admin, 0, 0, AssignerFunctionLocation.Transfer);
            }));

            initSection.AddLast(CreateInitElement("Set Project Client Ready For Load", initParameters =>
            {
                // Runs after InitClient from the begin section, which created the client this
                // marks ready.
                Singleton<Project>.Instance.SetClientReadyForLoad();
            }));

            initSection.AddLast(CreateInitElement("Project Client Connectivity Command Handler", initParams =>
            {
                Singleton<Project>.Instance.CreateClientConnectivityHandler();
            }));
        }

        private void AddEntriesToDispatcherInitMainSection(InitSection initSection)
        {
            initSection.AddLast(CreateInitElement("Console Config Manager",
                                                  initParameters =>
                                                  {
                                                      // Queued in the dispatcher section, unlike the other
                                                      // entries, which are queued in non-dispatcher
                                                      // sections.
                                                      Singleton<ConsoleConfigManagerClient>.Instance.Initialise();
                                                  }));
        }
        #endregion

        private void ShowBridgeRegistrations()
        {
            int index;
            // Reads the command's integer argument, and the value is passed to
            // ShowBridgeRegistrations unchecked.
            Singleton<Interp>.Instance.GetInt(out index);
            UdpDiscoveryBroadcaster.ShowBridgeRegistrations(index);
        }

        private void ConnActiveDisplayChanged(object sender, ValueEventArgs e)
        {
            // Only a boolean true starts broadcasting. Non-boolean and false values leave the
            // handler attached, so it waits for a later true.
            if (e is BoolValueEventArgs assignedBool && assignedBool.BoolValue)
            {
                // Start broadcasting our presence to TaCos once the connection is reported active.
                TacoDiscoveryBroadcaster.StartBroadcasting();
                // Detaching after the first true means StartBroadcasting runs at most once, even
                // if the connection drops and returns.
                m_connectionActiveCtrl.DisplayChanged -= ConnActiveDisplayChanged;
            }
        }

        protected override void DoShutDownTasks(object sender, EventArgs e)
        {
            // Broadcasting stops only after the base shutdown tasks complete.
            base.DoShutDownTasks(sender, e);

            TacoDiscoveryBroadcaster.StopBroadcasting();
        }
    }
}
