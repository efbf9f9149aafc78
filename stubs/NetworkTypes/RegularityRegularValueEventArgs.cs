// Stand-in for the maker's NetworkTypes library: a (regularity, regular) value, e.g. a selected path, with value equality.
namespace PRIRORA.NetworkTypes
{
    public partial class RegularityRegularValueEventArgs : ValueEventArgs
    {
        public RegularityRegularValueEventArgs(AssignerRegularity regularity, int regular)
        {
            Regularity = regularity;
            Regular = regular;
        }

        public AssignerRegularity Regularity { get; }
        public int Regular { get; }

        public override bool Equals(object obj)
            => obj is RegularityRegularValueEventArgs o && o.Regularity == Regularity && o.Regular == Regular;
        public override int GetHashCode() => ((int)Regularity * 397) ^ Regular;
    }
}
