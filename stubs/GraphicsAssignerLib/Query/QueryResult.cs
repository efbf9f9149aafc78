// Stand-in for the maker's GraphicsAssignerLib library: the result of a routing query, the paths routed into the queried bus, in order.
using System.Collections.Generic;
using PRIRORA.NetworkTypes;

namespace PRIRORA.GraphicsAssignerLib.Query
{
    public partial class QueryResult
    {
        public SortedList<int, RegularAndRegularity> RoutedPathsIn { get; } = new SortedList<int, RegularAndRegularity>();
    }
}
