// Stand-in for the maker's AssignerGroups library: an ordered list of control ids and child control groups, registered by id.
using System.Collections.Generic;
using PRIRORA.NetworkTypes;

namespace PRIRORA.AssignerGroups
{
    public partial class ControlGroup
    {
        public ControlGroup(ControlGroupId id, AssignerControlLocation? controlLocation = null)
        {
            Id = id;
            Controls = new List<ControlId>();
            Groups = new List<ControlGroup>();
            GroupManager.Instance.Register(this);
        }

        public ControlGroup(string name, AssignerRegularity regularity, int regular, int index, AssignerControlLocation controlLocation)
            : this(new ControlGroupId(name, regularity, regular, index), controlLocation)
        {
        }

        public ControlGroupId Id { get; }
        public IList<ControlId> Controls { get; }
        // Child groups, in order; a null child keeps its position.
        public IList<ControlGroup> Groups { get; }

        // A null part takes the group id's value.
        public ControlGroup AddControl(string name, AssignerRegularity? regularity = null, int? regular = null, int? index = null, AssignerControlLocation? locationOverride = null)
        {
            Controls.Add(new ControlId(name, regularity ?? Id.Regularity, regular ?? Id.Regular, index ?? Id.Index));
            return this;
        }

        public ControlGroup AddControlGroup(ControlGroup group)
        {
            Groups.Add(group);
            return this;
        }
    }
}
