// Stand-in for the maker's AssignerGroups library: one function of a radio set; a press selects it (LED on, the others off) and runs its action.
using System;
using System.Collections.Generic;
using PRIRORA.AssignerLib;
using PRIRORA.NetworkTypes;

namespace PRIRORA.AssignerGroups
{
    public partial class GroupSelectionFunction : AssignerFunction
    {
        static readonly List<List<GroupSelectionFunction>> s_radioSets = new List<List<GroupSelectionFunction>>();
        readonly List<GroupSelectionFunction> m_set;
        readonly Action m_onSelect;

        public GroupSelectionFunction(FunctionId id, List<GroupSelectionFunction> radioSet, Action onSelect)
            : base(id, DisplayAs.Led, LedValueEventArgs.Off, InputValidity.Open, OutputValidity.Open, default, default, true)
        {
            m_set = radioSet;
            m_onSelect = onSelect;
            radioSet.Add(this);
        }

        public bool Selected => (LastDisplayedValue as LedValueEventArgs)?.IsLit == true;

        public static List<GroupSelectionFunction> NewRadioSet()
        {
            var set = new List<GroupSelectionFunction>();
            s_radioSets.Add(set);
            return set;
        }

        // Selects the first function of every radio set that has no selection yet.
        public static void MakeInitialSelections()
        {
            GroupManager.Instance.Defer();
            foreach (var set in s_radioSets)
                if (set.Count > 0 && !set.Exists(f => f.Selected))
                    set[0].Select();
            GroupManager.Instance.EndDefer();
        }

        public void Select()
        {
            foreach (GroupSelectionFunction other in m_set)
                if (other != this && other.Selected)
                    other.SendToDisplays(LedValueEventArgs.Off);
            SendToDisplays(LedValueEventArgs.On);
            m_onSelect?.Invoke();
        }

        protected override void Input(ValueEventArgs value)
        {
            if (value is SwitchValueEventArgs s && s.SwitchValue != SwitchEventType.Released)
                Select();
        }
    }
}
