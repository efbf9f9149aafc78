// Stand-in for the maker's FrontPanel.Shared library: reacts to the project's command mode (nothing to do here).
using System;

namespace PRIRORA.FrontPanel.Shared.Helper
{
    public static partial class ProjectCommandModeHandler
    {
        public static void OnCommandModeChanged(object sender, EventArgs e)
        {
        }
    }
}
