// Stand-in for the maker's UIFramework library: a real-valued control (fader, knob).
using System;
using PRIRORA.NetworkTypes;

namespace PRIRORA.UIFramework.Assigner
{
    public partial class RealAssignerControlViewModel : AssignerControlViewModel
    {
        public RealAssignerControlViewModel()
        {
            Value = new RealValueViewModel(v => Send(new RealValueEventArgs(v)));
        }

        public event EventHandler LastRealPrepareArgsChanged;

        public RealValueViewModel Value { get; }

        public int RealAsIntValue => (int)Math.Round(Value.Value);

        public RealPrepareEventArgs LastRealPrepareArgs { get; private set; }

        protected override void HandleDisplay(ValueEventArgs value)
        {
            if (value is RealValueEventArgs r)
                Value.Display(r.RealValue);
            else if (value is IntValueEventArgs i)
                Value.Display(i.IntValue);
            else if (value == ValueEventArgs.NoValue)
                Value.Display(0);
        }

        protected override void HandlePrepare(PrepareEventArgs e)
        {
            LastRealPrepareArgs = e as RealPrepareEventArgs;
            LastRealPrepareArgsChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
