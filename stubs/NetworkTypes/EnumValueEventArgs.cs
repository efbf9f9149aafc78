// Stand-in for the maker's NetworkTypes library: an enum value, also readable as its integer.
using System;

namespace PRIRORA.NetworkTypes
{
    public partial class EnumValueEventArgs : ValueEventArgs
    {
        public EnumValueEventArgs(Enum value) { EnumValue = value; }
        public Enum EnumValue { get; }
        public int EnumValueAsInt => Convert.ToInt32(EnumValue);
    }
}
