// Stand-in for the maker's NetworkTypes library: what the assigner's ids share (name, regularity,
// regular, index), with value equality between ids of one kind.
using System;

namespace PRIRORA.NetworkTypes
{
    public abstract partial class AssignerId
    {
        protected AssignerId(string name, AssignerRegularity regularity, int regular, int index)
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

        protected abstract Type Kind { get; }

        public override bool Equals(object obj)
            => obj is AssignerId o && o.Kind == Kind && o.Name == Name && o.Regularity == Regularity && o.Regular == Regular && o.Index == Index;
        public override int GetHashCode() => (Name ?? "").GetHashCode() ^ ((int)Regularity * 7919) ^ (Regular * 31) ^ Index;
        public override string ToString() => Name + "(" + Regularity + "," + Regular + "," + Index + ")";
    }
}
