// Stand-in for the maker's DisplayUtils library: raised when a graph calculator's curve changes.
using System;

namespace PRIRORA.DisplayUtils
{
    public partial class GraphUpdateEventArgs : EventArgs
    {
    }
}
