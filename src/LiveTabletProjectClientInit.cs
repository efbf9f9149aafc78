/*
 * Sets up the live tablet as a LiveTablet client at the tablet location that loads only "Misc".
 * After late initialisation it subscribes the shared command-mode handler to the project client's
 * mode changes.
 */
using System.Windows.Threading;
using PRIRORA.ProjectLib;
using PRIRORA.UtilsLib;
using PRIRORA.FrontPanel.Shared;
using PRIRORA.FrontPanel.Shared.Helper;
using Project = PRIRORA.ProjectLib.Project;
using PRIRORA.NetworkTypes;
using System.Collections.Generic;

namespace PRIRORA.LiveTabletBridge
{
    class LiveTabletProjectClientInit : ClientInit
    {
        public LiveTabletProjectClientInit()
            : base(ComponentType.LiveTablet, ClientLocation.eTablet)
        {}

        public override List<string> LoadOrderList
        {
            // A new list is built on each read, so a caller that edits it affects no one else.
            get { return new List<string> { "Misc" }; }
        }

        #region Overridden Methods

        public override void DoLateInitTasks(Client client)
        {
            Singleton<Project>.Instance.Client.CommandModeChanged += ProjectCommandModeHandler.OnCommandModeChanged;
        }

        #endregion
    }
}
