// Stand-in for the maker's NetworkTypes library: the base of every value passed between functions and controls.
using System;

namespace PRIRORA.NetworkTypes
{
    public partial class ValueEventArgs : EventArgs
    {
        // The empty value: what a control shows with no function, or with one that has shown nothing yet.
        internal static readonly ValueEventArgs NoValue = new ValueEventArgs();
    }
}
