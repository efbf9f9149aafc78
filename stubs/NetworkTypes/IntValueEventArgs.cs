// Stand-in for the maker's NetworkTypes library: an integer value.
namespace PRIRORA.NetworkTypes
{
    public partial class IntValueEventArgs : ValueEventArgs
    {
        public IntValueEventArgs(int value) { IntValue = value; }
        public int IntValue { get; }
    }
}
