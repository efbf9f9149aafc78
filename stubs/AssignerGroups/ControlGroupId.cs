// Stand-in for the maker's AssignerGroups library: the id of a control group, with value equality.
using PRIRORA.NetworkTypes;

namespace PRIRORA.AssignerGroups
{
    public partial class ControlGroupId : NetworkTypes.AssignerId
    {
        public ControlGroupId(string prefix, AssignerRegularity regularity, int controllerIndex, int controllerId)
            : base(prefix, regularity, controllerIndex, controllerId)
        {
        }

        protected override System.Type Kind => typeof(ControlGroupId);
    }
}
