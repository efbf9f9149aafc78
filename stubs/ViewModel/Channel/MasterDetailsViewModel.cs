// Stand-in for the maker's ViewModel library: one master bus row (route in, name, path number), indexed by its master number.
using System.Collections.Generic;
using PRIRORA.UIFramework.Assigner;

namespace PRIRORA.ViewModel.Channel
{
    public partial class MasterDetailsViewModel : ILoadsInAssignerScope
    {
        public int Number { get; set; }
        public LedSwitchAssignerControlViewModel RouteIn { get; } = new LedSwitchAssignerControlViewModel();
        public LabelDisplayViewModel Name { get; } = new LabelDisplayViewModel();
        public LabelDisplayViewModel PathNumber { get; } = new LabelDisplayViewModel();

        public void LoadInScope(AssignerScope scope)
        {
            AssignerScope detailScope = scope.Extend("MasterDetails.");
            detailScope.Index = Number;
            detailScope.BuildAssignerControls(new Dictionary<IBuildsAssignerControl, string>
            {
                { RouteIn, "RouteIn" }, { Name, "Name" }, { PathNumber, "PathNumber" },
            });
        }
    }
}
