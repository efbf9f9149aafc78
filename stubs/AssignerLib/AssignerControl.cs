// Stand-in for the maker's AssignerLib library: a control; it sends values to its bound function and shows what that function displays.
using System;
using PRIRORA.NetworkTypes;

namespace PRIRORA.AssignerLib
{
    public partial class AssignerControl
    {
        public AssignerControl(string name, AssignerRegularity regularity, int regular = 0, int index = 0)
            : this(new ControlId(name, regularity, regular, index), true)
        {
        }

        internal AssignerControl(ControlId id, bool register)
        {
            Id = id;
            if (register)
                Register();
        }

        internal void Register()
        {
            Assigner.TheAssigner.Register(this);
        }

        public event EventHandler<ValueEventArgs> DisplayChanged;
        public event EventHandler<PrepareEventArgs> PrepareChanged;

        public ControlId Id { get; }
        public string Name => Id.Name;
        public FunctionId BoundFunctionId { get; internal set; }
        public ValueEventArgs LastDisplayedValue { get; private set; }

        public void Send(ValueEventArgs value)
        {
            Assigner.TheAssigner.Send(this, value);
        }

        internal void Display(ValueEventArgs value)
        {
            LastDisplayedValue = value;
            OnDisplayChanged(value);
        }

        internal void Prepare(PrepareEventArgs e)
        {
            OnPrepareChanged(e);
        }

        protected virtual void OnPrepareChanged(PrepareEventArgs e)
        {
            PrepareChanged?.Invoke(this, e);
        }

        protected virtual void OnDisplayChanged(ValueEventArgs value)
        {
            DisplayChanged?.Invoke(this, value);
        }
    }
}
