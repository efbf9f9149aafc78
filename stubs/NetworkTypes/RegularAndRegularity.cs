// Stand-in for the maker's NetworkTypes library: a (regularity, regular) pair with value equality.
namespace PRIRORA.NetworkTypes
{
    public partial struct RegularAndRegularity
    {
        public static readonly RegularAndRegularity Empty = new RegularAndRegularity(AssignerRegularity.None, 0);

        public RegularAndRegularity(AssignerRegularity regularity, int regular)
        {
            Regularity = regularity;
            Regular = regular;
        }

        public AssignerRegularity Regularity { get; }
        public int Regular { get; }

        public override bool Equals(object obj) => obj is RegularAndRegularity o && o.Regularity == Regularity && o.Regular == Regular;
        public override int GetHashCode() => ((int)Regularity * 397) ^ Regular;
        public override string ToString() => Regularity + " " + Regular;
    }
}
