// Stand-in for the maker's GraphicsAssignerLib library: a radio set of count functions under one name, index 1..count.
using PRIRORA.AssignerGroups;
using PRIRORA.NetworkTypes;

namespace PRIRORA.GraphicsAssignerLib.Functions
{
    public partial class SelectionGroup
    {
        public SelectionGroup(string name, int count, AssignerRegularity regularity, int regular, LedColourType? colour = null)
        {
            var set = GroupSelectionFunction.NewRadioSet();
            for (int index = 1; index <= count; index++)
                new GroupSelectionFunction(new FunctionId(name, regularity, regular, index), set, null);
        }
    }
}
