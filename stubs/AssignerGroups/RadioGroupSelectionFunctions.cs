// Stand-in for the maker's AssignerGroups library: a radio set of functions; selecting one swaps its function groups into the named slots.
using PRIRORA.NetworkTypes;

namespace PRIRORA.AssignerGroups
{
    public partial class RadioGroupSelectionFunctions
    {
        public RadioGroupSelectionFunctions(AssignerRegularity regularity, int regular, int index, string functionGroupName, string swapPointName,
            FunctionGroupSpecifier[] specifiers, FunctionDetails[] details)
            : this(regularity, regular, index, new[] { functionGroupName }, new[] { swapPointName }, specifiers, details, default)
        {
        }

        public RadioGroupSelectionFunctions(AssignerRegularity regularity, int regular, int index, string[] functionGroupNames, string[] swapPointNames,
            FunctionGroupSpecifier[] specifiers, FunctionDetails[] details, LedColourType colour)
        {
            var set = GroupSelectionFunction.NewRadioSet();
            foreach (FunctionDetails detail in details)
            {
                FunctionDetails chosen = detail;
                new GroupSelectionFunction(new FunctionId(detail.FunctionName, regularity, regular, index), set,
                    () => Swap(functionGroupNames, swapPointNames, specifiers, chosen.FunctionGroupNames));
            }
        }

        static void Swap(string[] groupNames, string[] slotNames, FunctionGroupSpecifier[] specifiers, string[] targetNames)
        {
            GroupManager manager = GroupManager.Instance;
            foreach (FunctionGroupSpecifier spec in specifiers)
            {
                for (int k = 0; k < groupNames.Length; k++)
                {
                    FunctionGroup parent = manager.FindFunctionGroup(spec.ToFunctionGroupId(groupNames[k]));
                    FunctionGroup target = manager.FindFunctionGroup(spec.ToFunctionGroupId(targetNames[k]));
                    if (parent != null && target != null)
                        parent.SwapSlot(slotNames[k], target);
                }
            }
            manager.Reassign();
        }

        public partial class FunctionDetails
        {
            public FunctionDetails(string functionName, string[] displayNames, string[] functionGroupNames)
            {
                FunctionName = functionName;
                DisplayNames = displayNames;
                FunctionGroupNames = functionGroupNames;
            }

            public FunctionDetails(string functionName, string[] displayNames, string functionGroupName, string altFunctionGroupName = null)
                : this(functionName, displayNames, new[] { functionGroupName })
            {
            }

            public string FunctionName { get; }
            public string[] DisplayNames { get; }
            public string[] FunctionGroupNames { get; }
        }
    }
}
