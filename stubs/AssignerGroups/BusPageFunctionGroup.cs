// Stand-in for the maker's AssignerGroups library: a function group for slot j of a bus page; regular -1 or index -1/-2 take the bus shown in that slot.
using PRIRORA.GraphicsAssignerLib;
using PRIRORA.NetworkTypes;

namespace PRIRORA.AssignerGroups
{
    public partial class BusPageFunctionGroup : FunctionGroup
    {
        readonly IPagingFunction m_paging;

        public BusPageFunctionGroup(FunctionGroupId id, IPagingFunction paging) : base(id)
        {
            m_paging = paging;
        }

        protected override FunctionId Resolve(FunctionId id)
        {
            int bus = m_paging.FirstRegular + Id.Index;
            AssignerRegularity busRegularity = m_paging.PagedRegularity;
            if (bus > busRegularity.Max())
                return null;
            if (id.Regular == -1)
                return new FunctionId(id.Name, busRegularity, bus, id.Index);
            if (id.Index == -1 || id.Index == -2)
                return new FunctionId(id.Name, id.Regularity, id.Regular, bus);
            return id;
        }
    }
}
