// Stand-in for the maker's GraphicsAssignerLib library: shows how many pages a bus regularity has at a page size.
using PRIRORA.AssignerLib;
using PRIRORA.NetworkTypes;

namespace PRIRORA.GraphicsAssignerLib
{
    public partial class BusPagesFunction : AssignerFunction
    {
        public BusPagesFunction(string name, AssignerRegularity regularity, int regular, int index, AssignerRegularity busRegularity, int pageSize, LedColourType colour = LedColourType.None)
            : base(name, regularity, regular, index, DisplayAs.Led, new IntValueEventArgs((busRegularity.NumRegulars() + pageSize - 1) / pageSize))
        {
        }

        protected override void Input(ValueEventArgs value)
        {
        }
    }
}
