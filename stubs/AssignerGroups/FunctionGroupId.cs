// Stand-in for the maker's AssignerGroups library: the id of a function group, with value equality.
using PRIRORA.NetworkTypes;

namespace PRIRORA.AssignerGroups
{
    public partial class FunctionGroupId : NetworkTypes.AssignerId
    {
        public FunctionGroupId(string name, AssignerRegularity regularity, int regular, int index)
            : base(name, regularity, regular, index)
        {
        }

        protected override System.Type Kind => typeof(FunctionGroupId);
    }
}
