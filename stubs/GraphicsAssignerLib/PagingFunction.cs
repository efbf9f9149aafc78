// Stand-in for the maker's GraphicsAssignerLib library: holds the first regular of the shown page (a negative input pages the dry buses); a change redoes the assignments.
using System;
using PRIRORA.AssignerGroups;
using PRIRORA.AssignerLib;
using PRIRORA.NetworkTypes;

namespace PRIRORA.GraphicsAssignerLib
{
    public partial class PagingFunction : AssignerFunction, IPagingFunction
    {
        readonly AssignerRegularity m_fullRegularity;
        readonly bool m_noDryPages;

        public PagingFunction(string name, AssignerRegularity regularity, int regular, int index, string displayName,
            AssignerRegularity pagedRegularity, string rangeFunctionName, LedColourType colour, int pageSize, bool noDryPages = false)
            : base(name, regularity, regular, index, DisplayAs.Led, new IntValueEventArgs(1))
        {
            m_fullRegularity = pagedRegularity;
            m_noDryPages = noDryPages;
            PagedRegularity = pagedRegularity;
            PageSize = pageSize;
            FirstRegular = 1;
        }

        public AssignerRegularity PagedRegularity { get; private set; }
        public int FirstRegular { get; private set; }
        public int PageSize { get; }

        // Shows the page that holds this regular of this regularity.
        public void ShowRegular(AssignerRegularity regularity, int regular)
        {
            int first = (regular - 1) / PageSize * PageSize + 1;
            SetPage(regularity == m_fullRegularity ? first : -first);
        }

        protected override void Input(ValueEventArgs value)
        {
            if (value is IntValueEventArgs i)
                SetPage(i.IntValue);
        }

        void SetPage(int value)
        {
            bool dry = value < 0 && !m_noDryPages;
            AssignerRegularity regularity = dry ? m_fullRegularity.ToDry() : m_fullRegularity;
            int first = Math.Max(1, Math.Min(Math.Abs(value), regularity.Max()));
            PagedRegularity = regularity;
            FirstRegular = first;
            SendToDisplays(new IntValueEventArgs(dry ? -first : first));
            GroupManager.Instance.Reassign();
        }
    }
}
