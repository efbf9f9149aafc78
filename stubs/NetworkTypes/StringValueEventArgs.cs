// Stand-in for the maker's NetworkTypes library: a display string.
namespace PRIRORA.NetworkTypes
{
    public partial class StringValueEventArgs : ValueEventArgs
    {
        public StringValueEventArgs(string value) { StringValue = value; }
        public string StringValue { get; }
    }
}
