// Stand-in for the maker's NetworkTypes library: the id of a console function (name, regularity, regular, index), with value equality.
namespace PRIRORA.NetworkTypes
{
    public partial class FunctionId
    {
        public FunctionId(string name, AssignerRegularity regularity, int regular = 0, int index = 0)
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
            => obj is FunctionId o && o.Name == Name && o.Regularity == Regularity && o.Regular == Regular && o.Index == Index;
        public override int GetHashCode() => (Name ?? "").GetHashCode() ^ ((int)Regularity * 7919) ^ (Regular * 31) ^ Index;
        public override string ToString() => Name + "(" + Regularity + "," + Regular + "," + Index + ")";
    }
}
