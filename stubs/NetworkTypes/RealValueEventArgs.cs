// Stand-in for the maker's NetworkTypes library: a real (double) value.
namespace PRIRORA.NetworkTypes
{
    public partial class RealValueEventArgs : ValueEventArgs
    {
        public RealValueEventArgs(double value) { RealValue = value; }
        public double RealValue { get; }
    }
}
