// Stand-in for the maker's AssignerLib library: a control that reports displays and bindings through events.
using PRIRORA.NetworkTypes;

namespace PRIRORA.AssignerLib
{
    public partial class AutoEventAssignerControl : AssignerControl
    {
        public AutoEventAssignerControl(string name, AssignerRegularity regularity, int regular = 0, int index = 0)
            : base(name, regularity, regular, index)
        {
        }
    }
}
