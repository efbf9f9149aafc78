// Stand-in for the maker's NetworkTypes library: a function id with its location (the location takes no part in equality).
namespace PRIRORA.NetworkTypes
{
    public partial class NetworkFunctionId : FunctionId
    {
        public NetworkFunctionId(string name, AssignerRegularity regularity, int regular, int index, AssignerFunctionLocation location)
            : base(name, regularity, regular, index)
        {
            Location = location;
        }

        public AssignerFunctionLocation Location { get; }
    }
}
