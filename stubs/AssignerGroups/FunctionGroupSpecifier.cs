// Stand-in for the maker's AssignerGroups library: (regularity, regular, index) of a function group, to be named.
using PRIRORA.NetworkTypes;

namespace PRIRORA.AssignerGroups
{
    public partial class FunctionGroupSpecifier
    {
        public FunctionGroupSpecifier(AssignerRegularity regularity, int regular, int index)
        {
            Regularity = regularity;
            Regular = regular;
            Index = index;
        }

        public AssignerRegularity Regularity { get; }
        public int Regular { get; }
        public int Index { get; }

        public FunctionGroupId ToFunctionGroupId(string name) => new FunctionGroupId(name, Regularity, Regular, Index);

        public FunctionGroupId ToFunctionGroupId(string name, int index) => new FunctionGroupId(name, Regularity, Regular, index);
    }
}
