// Stand-in for the maker's NetworkTypes library: a boolean value.
namespace PRIRORA.NetworkTypes
{
    public partial class BoolValueEventArgs : ValueEventArgs
    {
        public BoolValueEventArgs(bool value) { BoolValue = value; }
        public bool BoolValue { get; }
    }
}
