// Stand-in for the maker's SmallScreen library: one aux send row (route in, name, format, function type, value and its display), indexed by its aux number.
using System.Collections.Generic;
using PRIRORA.UIFramework.Assigner;

namespace PRIRORA.SmallScreen.Shared.Data.PathDetails
{
    public partial class AuxDetailsViewModel : ILoadsInAssignerScope
    {
        public int Number { get; set; }
        public LedSwitchAssignerControlViewModel RouteIn { get; } = new LedSwitchAssignerControlViewModel();
        public LabelDisplayViewModel Name { get; } = new LabelDisplayViewModel();
        public LedAssignerControlViewModel Format { get; } = new LedAssignerControlViewModel();
        public LabelDisplayViewModel FuncType { get; } = new LabelDisplayViewModel();
        public RealAssignerControlViewModel Value { get; } = new RealAssignerControlViewModel();
        public LabelDisplayViewModel ValueDisplay { get; } = new LabelDisplayViewModel();

        public void LoadInScope(AssignerScope scope)
        {
            AssignerScope detailScope = scope.Extend("AuxDetail.");
            detailScope.Index = Number;
            detailScope.BuildAssignerControls(new Dictionary<IBuildsAssignerControl, string>
            {
                { RouteIn, "RouteIn" }, { Name, "Name" }, { Format, "Format" },
                { FuncType, "FuncType" }, { Value, "Value" }, { ValueDisplay, "ValueDisplay" },
            });
        }
    }
}
