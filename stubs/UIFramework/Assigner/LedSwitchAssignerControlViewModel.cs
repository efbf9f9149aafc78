// Stand-in for the maker's UIFramework library: a switch with an LED; a press sends a tap to its function.
using System.Windows.Input;
using PRIRORA.NetworkTypes;

namespace PRIRORA.UIFramework.Assigner
{
    public partial class LedSwitchAssignerControlViewModel : LedAssignerControlViewModel
    {
        public LedSwitchAssignerControlViewModel()
        {
            ActualPressCommand = new DelegateCommand(_ => SendPress());
        }

        public ICommand ActualPressCommand { get; }

        public void SendPress()
        {
            Send(new SwitchValueEventArgs(SwitchEventType.Tap));
        }
    }
}
