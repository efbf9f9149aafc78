// Stand-in for the maker's UIFramework library: an input control sends an integer to its function (VCA paging).
using PRIRORA.NetworkTypes;

namespace PRIRORA.UIFramework.Assigner
{
    public partial class InputViewModel
    {
        public void Send(int value)
        {
            Send(new IntValueEventArgs(value));
        }
    }
}
