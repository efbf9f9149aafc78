// Stand-in for the maker's FrontPanel.Shared library: which keys the live view ignores (none here).
using System.Windows.Input;

namespace PRIRORA.FrontPanel.Shared.Helper
{
    public static partial class KeyPressedChecker
    {
        public static bool KeyIsInvalidForLiveView(KeyEventArgs e) => false;
    }
}
