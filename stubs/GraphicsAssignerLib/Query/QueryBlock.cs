// Stand-in for the maker's GraphicsAssignerLib library: a routing query answered synchronously from the routing table the console (a test) sets.
using System.Collections.Generic;
using PRIRORA.NetworkTypes;

namespace PRIRORA.GraphicsAssignerLib.Query
{
    public partial class QueryBlock
    {
        static readonly Dictionary<RegularAndRegularity, List<RegularAndRegularity>> s_routes = new Dictionary<RegularAndRegularity, List<RegularAndRegularity>>();

        public delegate void OnQueryResultUpdate(QueryResult result);

        RegularAndRegularity m_bus;
        OnQueryResultUpdate m_callback;

        public static void SetRoutedPaths(RegularAndRegularity bus, IEnumerable<RegularAndRegularity> paths)
        {
            s_routes[bus] = new List<RegularAndRegularity>(paths);
        }

        public void Query(RegularAndRegularity bus, OnQueryResultUpdate callback)
        {
            m_bus = bus;
            m_callback = callback;
            RefreshRoutes();
        }

        public void RefreshRoutes()
        {
            var result = new QueryResult();
            if (s_routes.TryGetValue(m_bus, out var paths))
                for (int i = 0; i < paths.Count; i++)
                    result.RoutedPathsIn.Add(i, paths[i]);
            m_callback?.Invoke(result);
        }
    }
}
