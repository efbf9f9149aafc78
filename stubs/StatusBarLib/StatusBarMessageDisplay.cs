// Stand-in for the maker's StatusBarLib library: shows control messages on the status bar.
using PRIRORA.AssignerLib;

namespace PRIRORA.StatusBarLib
{
    public partial class StatusBarMessageDisplay : IMessageDisplay
    {
        public void ShowMessage(MsgEventArgs message)
        {
            StatusBar.SendMessage(message);
        }
    }
}
