// Stand-in for the maker's NetworkTypes library: the base of every value passed between functions and controls.
using System;

namespace PRIRORA.NetworkTypes
{
    public partial class ValueEventArgs : EventArgs
    {
    }
}
