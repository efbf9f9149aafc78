// Stand-in for the maker's ViewModel library: one bus row of the screen-query page; it builds the row's
// controls under "<prefix>ScreenQueryControls.", ScreenQuery regularity, the scope's regular and the row index.
using System.Collections.Generic;
using PRIRORA.NetworkTypes;
using PRIRORA.UIFramework.Assigner;

namespace PRIRORA.ViewModel.ScreenQuery
{
    public partial class ScreenQueryControlViewModel : UIFramework.ViewModel, ILoadsInAssignerScope
    {
        readonly string m_instPrefix;
        readonly int m_index;

        public ScreenQueryControlViewModel(string instPrefix, int index)
        {
            m_instPrefix = instPrefix;
            m_index = index;
        }

        public LedSwitchAssignerControlViewModel Query { get; } = new LedSwitchAssignerControlViewModel();
        public LedSwitchAssignerControlViewModel QueryHold { get; } = new LedSwitchAssignerControlViewModel();
        public LabelDisplayViewModel Name { get; } = new LabelDisplayViewModel();
        public LedAssignerControlViewModel Colour { get; } = new LedAssignerControlViewModel();
        public IntAssignerControlViewModel Eyeconix { get; } = new IntAssignerControlViewModel();
        public LabelDisplayViewModel RegularNo { get; } = new LabelDisplayViewModel();

        public void LoadInScope(AssignerScope scope)
        {
            new AssignerScope { NamePrefix = m_instPrefix + "ScreenQueryControls.", Regularity = AssignerRegularity.ScreenQuery, Regular = scope.Regular, Index = m_index }
                .BuildAssignerControls(new Dictionary<IBuildsAssignerControl, string>
                {
                    { Query, "Query" }, { QueryHold, "QueryHold" }, { Name, "Name" }, { Colour, "Colour" }, { Eyeconix, "Eyeconix" }, { RegularNo, "RegularNo" },
                });
        }
    }
}
