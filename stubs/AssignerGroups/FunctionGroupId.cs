// Stand-in for the maker's AssignerGroups library: the id of a function group, with value equality.
using PRIRORA.NetworkTypes;

namespace PRIRORA.AssignerGroups
{
    public partial class FunctionGroupId
    {
        public FunctionGroupId(string name, AssignerRegularity regularity, int regular, int index)
        {
            Name = name;
            Regularity = regularity;
            Regular = regular;
            Index = index;
        }

        public string Name { get; }
        public AssignerRegularity Regularity { get; }
        public int Regular { get; }
        public int Index { get; }

        public override bool Equals(object obj)
            => obj is FunctionGroupId o && o.Name == Name && o.Regularity == Regularity && o.Regular == Regular && o.Index == Index;
        public override int GetHashCode() => (Name ?? "").GetHashCode() ^ ((int)Regularity * 7919) ^ (Regular * 31) ^ Index;
        public override string ToString() => Name + "(" + Regularity + "," + Regular + "," + Index + ")";
    }
}
