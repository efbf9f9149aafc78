// Stand-in for the maker's NetworkTypes library: the id of a control (name, regularity, regular, index), with value equality.
namespace PRIRORA.NetworkTypes
{
    public partial class ControlId : AssignerId
    {
        public ControlId(string name, AssignerRegularity regularity, int regular = 0, int index = 0)
            : base(name, regularity, regular, index)
        {
        }

        protected override System.Type Kind => typeof(ControlId);
    }
}
