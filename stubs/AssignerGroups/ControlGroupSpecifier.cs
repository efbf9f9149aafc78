// Stand-in for the maker's AssignerGroups library: (regularity, regular, index) of a control group, to be named.
using PRIRORA.NetworkTypes;

namespace PRIRORA.AssignerGroups
{
    public partial class ControlGroupSpecifier
    {
        public ControlGroupSpecifier(AssignerRegularity regularity, int regular, int index)
        {
            Regularity = regularity;
            Regular = regular;
            Index = index;
        }

        public AssignerRegularity Regularity { get; }
        public int Regular { get; }
        public int Index { get; }

        public ControlGroupId ToControlGroupId(string name) => new ControlGroupId(name, Regularity, Regular, Index);
    }
}
