/*
 * Gives each creator a unique instance prefix and uses it to build the tablet's assigner groups in
 * a fixed order. Shared functions come first, then the screen-query, strip and effects groups
 * under the prefix, then paging functions, and finally the initial group selections.
 */
using PRIRORA.LiveTabletBridge.MVVM;
using PRIRORA.LiveTabletBridge.AssignerConfig;
using PRIRORA.AssignerGroups;
using PRIRORA.SmallScreen.AssignerConfig;

namespace PRIRORA.LiveTabletBridge
{
    public class LiveTabletBridgeGroupCreator
    {
        /// <summary>
        /// Counter shared by all instances. It starts at 1, so the first creator gets prefix
        /// "LiveTab1_" and the second "LiveTab2_".
        /// </summary>
        private static int s_instance = 1;
        private static readonly object s_instanceLock = new object();

        private readonly int m_numStrips;

        public LiveTabletBridgeGroupCreator(int numStrips)
        {
            // The lock makes reading and incrementing the counter one step, so creators built on
            // different threads never share a prefix.
            lock (s_instanceLock)
            {
                InstancePrefix = "LiveTab" + s_instance + "_";
                s_instance++;
            }

            m_numStrips = numStrips;
        }

        public string InstancePrefix { get; private set; }

        public void BuildGroups(TabletSelectedPathBlock selectedPathBlock)
        {
            new GroupSharedFunctions().BuildGroups();

            new AssignerConfig.GroupBuilders.ScreenQueryGroups(InstancePrefix).BuildGroups();
            new AssignerConfig.GroupBuilders.StripGroups(InstancePrefix, m_numStrips, selectedPathBlock).BuildGroups();
            new AssignerConfig.GroupBuilders.TabletFxGroups(InstancePrefix).BuildGroups();

            new TabletEffectsGroupPagingFunctions().BuildGroups();

            GroupSelectionFunction.MakeInitialSelections();
        }
    }
}
