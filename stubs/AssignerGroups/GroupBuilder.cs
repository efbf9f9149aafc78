// Stand-in for the maker's AssignerGroups library: base of the group builders.
using System.Collections.Generic;
using System.Linq;
using PRIRORA.AssignerLib;
using PRIRORA.NetworkTypes;

namespace PRIRORA.AssignerGroups
{
    public abstract partial class GroupBuilder
    {
        static readonly FunctionId s_ledOnId = new FunctionId("LedOn", AssignerRegularity.None, 0, 0);

        protected GroupBuilder()
        {
        }

        public void BuildGroups()
        {
            BuildControlGroups();
            BuildHelperFunctions();
            BuildFunctionGroups();
            BuildSelectionFunctions();
        }

        protected abstract void BuildControlGroups();

        protected abstract void BuildFunctionGroups();

        protected virtual void BuildSelectionFunctions()
        {
        }

        protected virtual void BuildHelperFunctions()
        {
        }

        // Leaves its control unbound.
        protected internal static NetworkFunctionId NoFunctionId { get; } = new NetworkFunctionId("NoFunction", AssignerRegularity.None, 0, 0, default);

        // A function whose LED is always lit.
        protected static FunctionId LedOnId
        {
            get
            {
                if (Assigner.TheAssigner.FindFunction(s_ledOnId) == null)
                    new ConstantFunction(s_ledOnId, LedValueEventArgs.On);
                return s_ledOnId;
            }
        }

        protected static FunctionGroup GetNoFunctionGroup(int count)
        {
            var group = new FunctionGroup(new FunctionGroupId("NoFunctions", AssignerRegularity.None, 0, 0), false);
            for (int i = 0; i < count; i++)
                group.AddFunction(NoFunctionId);
            return group;
        }

        protected static IEnumerable<FunctionGroupSpecifier> GetFunctionGroupSpecifiers(AssignerRegularity regularity, int? minRegular = null, int? count = null, int padding = 0, int? index = null)
        {
            return Regulars(regularity, minRegular, count).Select(r => new FunctionGroupSpecifier(regularity, r, index ?? 0)).ToList();
        }

        protected static IEnumerable<ControlGroupSpecifier> GetControlGroupSpecifiers(AssignerRegularity regularity, int? minRegular = null, int? count = null, int padding = 0, int? index = null)
        {
            return Regulars(regularity, minRegular, count).Select(r => new ControlGroupSpecifier(regularity, r, index ?? 0)).ToList();
        }

        static IEnumerable<int> Regulars(AssignerRegularity regularity, int? minRegular, int? count)
        {
            int first = minRegular ?? regularity.Min();
            return Enumerable.Range(first, count ?? regularity.Max() - first + 1);
        }
    }
}
