// Stand-in for the maker's NetworkTypes library: raised on a control when it is bound, so it can prepare its value.
using System;

namespace PRIRORA.NetworkTypes
{
    public partial class PrepareEventArgs : EventArgs
    {
    }
}
