/*
 * Configures the networked assigner for the live tablet bridge as a layer 3 LiveTablet component
 * that holds client connections to the master router (layer 0), blackbox job (layer 1) and swap
 * job (layer 2) servers. Dictionary sizes come from the ini file, and a low-latency manager is
 * supplied only when running on a console or pretending to. Assigner status messages are forwarded
 * to the status bar. Dictionary sizes are reported through the assigner's internal interface.
 */
using PRIRORA.AssignerLib;
using PRIRORA.AssignerLib.Panel;
using PRIRORA.AssignerNetworked;
using PRIRORA.NetworkDatabaseLib;
using PRIRORA.NetworkTypes;
using PRIRORA.NetworkUtils;
using PRIRORA.NetworkUtils.Platform;
using PRIRORA.StatusBarLib;
using PRIRORA.PriroraUtils;
using PRIRORA.TempestUtils;
using PRIRORA.UIFramework.Assigner;
using PRIRORA.UtilsLib;

namespace PRIRORA.LiveTabletBridge
{
    /// <summary>
    /// Reports its own control and function dictionary sizes by way of
    /// IReportsAssignerDictionarySizes.
    /// </summary>
    internal class LiveTabletBridgeAssigner : ConnectedAssigner, IReportsAssignerDictionarySizes
    {
        #region Private members

        /// <summary>
        /// Created only after the base constructor has run, since it is given this assigner.
        /// </summary>
        private readonly AssignerDictionarySizeManager m_dictionarySizeManager;
        #endregion

        /// <summary>
        /// When not on a console and not pretending to be, null is passed in place of a latency
        /// manager.
        /// </summary>
        public LiveTabletBridgeAssigner() : base(ServerLocation.ServerLayer3,
                                                 ComponentType.LiveTablet,
                                                 Singleton<HostNetworkInfo>.Instance,
                                                 AssignerDictionarySizeManager.FetchControlDictionarySizeFromIniFile(),
                                                 AssignerDictionarySizeManager.FetchFunctionDictionarySizeFromIniFile(),
                                              (ProcessUtil.IsOnAConsole || ProcessUtil.PretendOnAConsole)
                                              ? new PRIRORA.AssignerLatencyManagerLib.AssignerLatencyManager(AssignerLatencyMode.LowLatency)
                                              : null,
                                              true,
                                              false,
                                              true,
                                              new[]
                                              {
                                                  new ClientCreationInfo
                                                  {
                                                      // One entry per upstream server, pairing each server
                                                      // layer with the component type expected there.
                                                      ServerLocation = ServerLocation.ServerLayer0,
                                                      ServerNetworkComponentType = NetworkComponentType.MasterRouterServerApp
                                                  },
                                                  new ClientCreationInfo
                                                  {
                                                      ServerLocation = ServerLocation.ServerLayer1,
                                                      ServerNetworkComponentType = NetworkComponentType.BlackboxJobFunction
                                                  },
                                                  new ClientCreationInfo
                                                  {
                                                      ServerLocation = ServerLocation.ServerLayer2,
                                                      ServerNetworkComponentType = NetworkComponentType.SwapJobFunction
                                                  },
                                              })
        {
            m_dictionarySizeManager = new AssignerDictionarySizeManager(this);

            // A status-bar display becomes the default message display for assigner controls.
            AssignerControl.SetDefaultDefaultMessageDisplay(new StatusBarMessageDisplay());
            AssignerStatusEvent += HandleAssignerStatusEvent;
        }

        /// <summary>
        /// Each assigner status event is passed on to the status bar as it is.
        /// </summary>
        private static void HandleAssignerStatusEvent(object sender, MsgEventArgs e)
        {
            StatusBar.SendMessage(e);
        }

        #region IReportsAssignerDictionarySizes members
        public int GetControlDictionarySize()
        {
            // The cast reaches the IAssignerInternals implementation; a plain call to
            // GetControlDictionarySize here would resolve to this method itself.
            return ((IAssignerInternals)this).GetControlDictionarySize();
        }

        public int GetFunctionDictionarySize()
        {
            // Same cast as above, for the function dictionary.
            return ((IAssignerInternals)this).GetFunctionDictionarySize();
        }
        #endregion
    }
}
