// Stand-in for the maker's AssignerLib library: a control that reports displays through an event.
using PRIRORA.NetworkTypes;

namespace PRIRORA.AssignerLib
{
    public partial class EventAssignerControl : AssignerControl
    {
        public EventAssignerControl(string name, AssignerRegularity regularity, int regular, int index)
            : base(name, regularity, regular, index)
        {
        }
    }
}
