// Stand-in for the maker's UIFramework library: an integer-valued control.
using System;
using PRIRORA.NetworkTypes;

namespace PRIRORA.UIFramework.Assigner
{
    public partial class IntAssignerControlViewModel : AssignerControlViewModel
    {
        int m_intValue;

        public event EventHandler IntValueChanged;

        public int IntValue
        {
            get { return m_intValue; }
            private set
            {
                if (m_intValue == value)
                    return;
                m_intValue = value;
                OnPropertyChanged(nameof(IntValue));
                IntValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public void RequestSetValue(int value)
        {
            Send(new IntValueEventArgs(value));
        }

        protected override void HandleDisplay(ValueEventArgs value)
        {
            if (value is IntValueEventArgs i)
                IntValue = i.IntValue;
            else if (value is EnumValueEventArgs e)
                IntValue = e.EnumValueAsInt;
            else if (value is RealValueEventArgs r)
                IntValue = (int)Math.Round(r.RealValue);
            else if (value == ValueEventArgs.NoValue)
                IntValue = 0;
        }
    }
}
