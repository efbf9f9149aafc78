// Stand-in for the maker's AssignerGroups library: a function group for slot j of a bus page; regular -1 or index -1 take the bus
// shown in that slot, and index -2 a path's send to it.
using System.Linq;
using PRIRORA.GraphicsAssignerLib;
using PRIRORA.NetworkTypes;

namespace PRIRORA.AssignerGroups
{
    public partial class BusPageFunctionGroup : FunctionGroup
    {
        // The bus regularities a path sends to, in the order their buses are counted for index -2.
        static readonly AssignerRegularity[] s_sendRegularities = { AssignerRegularity.Aux, AssignerRegularity.RegularStem, AssignerRegularity.Master, AssignerRegularity.DryMaster };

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
            // A path's group (not one of the bus's own) counts the bus on across the send
            // regularities, so that its sends to aux 3 and to stem 3 are two functions.
            if (id.Index == -2 && Id.Regularity != busRegularity)
                bus += s_sendRegularities.TakeWhile(r => r != busRegularity).Sum(r => r.NumRegulars());
            if (id.Index == -1 || id.Index == -2)
                return new FunctionId(id.Name, id.Regularity, id.Regular, bus);
            return id;
        }
    }
}
