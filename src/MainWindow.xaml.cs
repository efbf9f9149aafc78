/*
 * Main window that marks as handled any key press KeyPressedChecker reports as invalid for the
 * live view, and passes every other key to the base handler.
 */
using System.Windows;
using System.Windows.Input;

using PRIRORA.FrontPanel.Shared.Helper;

namespace PRIRORA.LiveTabletBridge
{
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (KeyPressedChecker.KeyIsInvalidForLiveView(e))
            {
                e.Handled = true;
            }
            else
            {
                base.OnKeyDown(e);
            }
        }
    }
}
