// Stand-in for the maker's PriroraCommon platform library: the console's hardware tiles (none configured here).
using System.Collections.Generic;

namespace PRIRORA.PriroraCommon.Platform.ConsoleHardwareConfiguration
{
    public static partial class ConsoleHardwareConfigStore
    {
        static readonly List<TileConfig> s_tileConfigs = new List<TileConfig>();

        public static IEnumerable<TileConfig> GetTileConfigs()
        {
            return s_tileConfigs;
        }
    }
}
