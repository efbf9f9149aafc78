// Stand-in for the maker's NetworkTypes library: the id of a console function (name, regularity, regular, index), with value equality.
namespace PRIRORA.NetworkTypes
{
    public partial class FunctionId : AssignerId
    {
        public FunctionId(string name, AssignerRegularity regularity, int regular = 0, int index = 0)
            : base(name, regularity, regular, index)
        {
        }

        protected override System.Type Kind => typeof(FunctionId);
    }
}
