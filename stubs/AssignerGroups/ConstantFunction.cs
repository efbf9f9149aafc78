// Stand-in for the maker's AssignerGroups library: a function that always shows one value and ignores input.
using PRIRORA.AssignerLib;
using PRIRORA.NetworkTypes;

namespace PRIRORA.AssignerGroups
{
    public partial class ConstantFunction : AssignerFunction
    {
        public ConstantFunction(FunctionId id, ValueEventArgs value)
            : base(id, DisplayAs.Led, value, InputValidity.Closed, OutputValidity.Open, default, default, true)
        {
        }

        protected override void Input(ValueEventArgs value)
        {
        }
    }
}
