// Stand-in for the maker's AssignerGroups library: an ordered list of function entries and named child slots, registered by id.
using System.Collections.Generic;
using PRIRORA.NetworkTypes;

namespace PRIRORA.AssignerGroups
{
    public partial class FunctionGroup
    {
        readonly List<Entry> m_functions = new List<Entry>();
        readonly List<FunctionGroup> m_groups = new List<FunctionGroup>();
        readonly List<string> m_slotNames = new List<string>();

        public FunctionGroup(FunctionGroupId id) : this(id, true)
        {
        }

        public FunctionGroup(string name, AssignerRegularity regularity, int regular, int index)
            : this(new FunctionGroupId(name, regularity, regular, index), true)
        {
        }

        internal FunctionGroup(FunctionGroupId id, bool register)
        {
            Id = id;
            if (register)
                GroupManager.Instance.Register(this);
        }

        public FunctionGroupId Id { get; }
        public int FunctionCount => m_functions.Count;
        public IList<FunctionGroup> Groups => m_groups;

        public FunctionGroup AddFunction(FunctionId id)
        {
            m_functions.Add(new Entry { Fixed = id });
            return this;
        }

        // A null part takes the group id's value.
        public FunctionGroup AddFunction(string name, AssignerRegularity? regularity = null, int? regular = null, int? maxBandCount = null, AssignerFunctionLocation? location = null)
        {
            m_functions.Add(new Entry { Name = name, Regularity = regularity, Regular = regular, Index = maxBandCount });
            return this;
        }

        public FunctionGroup AddFunction(string name, AssignerRegularity regularity, int? regular, int index, AssignerFunctionLocation location)
        {
            return AddFunction(name, regularity, regular, (int?)index, (AssignerFunctionLocation?)location);
        }

        public FunctionGroup AddFunction(string name, AssignerRegularity regularity, int midiCc, int midiChannel)
        {
            return AddFunction(name, regularity, midiCc, (int?)midiChannel, null);
        }

        public FunctionGroup AddFunction(string name, AssignerRegularity regularity, AssignerFunctionLocation PointerType)
        {
            return AddFunction(name, regularity, null, null, PointerType);
        }

        // A named child is a slot that selection functions swap other groups into.
        public FunctionGroup AddFunctionGroup(FunctionGroup group, string swapPointName = null)
        {
            m_groups.Add(group);
            m_slotNames.Add(swapPointName);
            return this;
        }

        // The function id at this position, or null for an empty one.
        public FunctionId GetFunctionId(int position)
        {
            Entry entry = m_functions[position];
            if (entry.Fixed == null && entry.Name == null)
                return null;
            FunctionId id = entry.Fixed ?? new FunctionId(entry.Name, entry.Regularity ?? Id.Regularity, entry.Regular ?? Id.Regular, entry.Index ?? Id.Index);
            return GroupBuilder.NoFunctionId.Equals(id) ? null : Resolve(id);
        }

        protected virtual FunctionId Resolve(FunctionId id) => id;

        internal bool SwapSlot(string slotName, FunctionGroup group)
        {
            int position = m_slotNames.IndexOf(slotName);
            if (position < 0)
                return false;
            m_groups[position] = group;
            return true;
        }

        sealed class Entry
        {
            public FunctionId Fixed;
            public string Name;
            public AssignerRegularity? Regularity;
            public int? Regular;
            public int? Index;
        }
    }
}
