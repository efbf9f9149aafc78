// Stand-in for the maker's UIFramework library: an LED that shows its function's state.
using System;
using PRIRORA.NetworkTypes;

namespace PRIRORA.UIFramework.Assigner
{
    public partial class LedAssignerControlViewModel : AssignerControlViewModel
    {
        bool m_boolLedState;

        public event EventHandler BoolLedStateChanged;

        public bool BoolLedState
        {
            get { return m_boolLedState; }
            private set
            {
                if (m_boolLedState == value)
                    return;
                m_boolLedState = value;
                OnPropertyChanged(nameof(BoolLedState));
                BoolLedStateChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override void HandleDisplay(ValueEventArgs value)
        {
            if (value is LedValueEventArgs led)
                BoolLedState = led.IsLit;
            else if (value is BoolValueEventArgs b)
                BoolLedState = b.BoolValue;
            else if (value == ValueEventArgs.NoValue)
                BoolLedState = false;
        }
    }
}
