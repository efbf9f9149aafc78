// Stand-in for the maker's AssignerGroups library: the registry of control and function groups; Assign pairs controls with functions by position.
using System.Collections.Generic;
using System.Linq;
using PRIRORA.AssignerLib;
using PRIRORA.UtilsLib;

namespace PRIRORA.AssignerGroups
{
    public partial class GroupManager
    {
        readonly Dictionary<ControlGroupId, ControlGroup> m_controlGroups = new Dictionary<ControlGroupId, ControlGroup>();
        readonly Dictionary<FunctionGroupId, FunctionGroup> m_functionGroups = new Dictionary<FunctionGroupId, FunctionGroup>();
        readonly Dictionary<ControlGroupId, FunctionGroupId> m_assignments = new Dictionary<ControlGroupId, FunctionGroupId>();
        int m_deferDepth;
        bool m_reassignPending;

        internal static GroupManager Instance => Singleton<GroupManager>.Instance;

        public ControlGroup FindControlGroup(ControlGroupId id)
        {
            m_controlGroups.TryGetValue(id, out ControlGroup group);
            return group;
        }

        public FunctionGroup FindFunctionGroup(FunctionGroupId id)
        {
            m_functionGroups.TryGetValue(id, out FunctionGroup group);
            return group;
        }

        // The function group last assigned to this control group, or null.
        public FunctionGroupId GetAssignment(ControlGroupId id)
        {
            m_assignments.TryGetValue(id, out FunctionGroupId assigned);
            return assigned;
        }

        public void Assign(ControlGroupId controlGroupId, FunctionGroupId functionGroupId)
        {
            m_assignments[controlGroupId] = functionGroupId;
            Pair(FindControlGroup(controlGroupId), FindFunctionGroup(functionGroupId));
        }

        public void AssignNoFunctions(ControlGroupId controlGroupId)
        {
            m_assignments.Remove(controlGroupId);
            Pair(FindControlGroup(controlGroupId), null);
        }

        internal void Register(ControlGroup group)
        {
            m_controlGroups[group.Id] = group;
        }

        internal void Register(FunctionGroup group)
        {
            m_functionGroups[group.Id] = group;
        }

        // Redoes every assignment, e.g. after a slot swap or a page change.
        internal void Reassign()
        {
            if (m_deferDepth > 0)
            {
                m_reassignPending = true;
                return;
            }
            foreach (var assignment in m_assignments.ToList())
                Pair(FindControlGroup(assignment.Key), FindFunctionGroup(assignment.Value));
        }

        internal void Defer()
        {
            m_deferDepth++;
        }

        internal void EndDefer()
        {
            if (--m_deferDepth == 0 && m_reassignPending)
            {
                m_reassignPending = false;
                Reassign();
            }
        }

        static void Pair(ControlGroup controls, FunctionGroup functions)
        {
            if (controls == null)
                return;
            for (int i = 0; i < controls.Controls.Count; i++)
            {
                var functionId = functions != null && i < functions.FunctionCount ? functions.GetFunctionId(i) : null;
                Assigner.TheAssigner.AssignById(controls.Controls[i], functionId);
            }
            for (int j = 0; j < controls.Groups.Count; j++)
                Pair(controls.Groups[j], functions != null && j < functions.Groups.Count ? functions.Groups[j] : null);
        }
    }
}
