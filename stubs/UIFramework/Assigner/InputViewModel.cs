// Stand-in for the maker's UIFramework library: a control holding a typed value (int, enum, real, bool); setting it sends to the function.
using System;
using PRIRORA.NetworkTypes;

namespace PRIRORA.UIFramework.Assigner
{
    public partial class InputViewModel : AssignerControlViewModel
    {
        object m_outputValue;

        public object OutputValue
        {
            get { return m_outputValue; }
            set
            {
                if (value is Enum e)
                    Send(new EnumValueEventArgs(e));
                else if (value is int i)
                    Send(new IntValueEventArgs(i));
                else if (value is double d)
                    Send(new RealValueEventArgs(d));
                else if (value is bool b)
                    Send(new BoolValueEventArgs(b));
            }
        }

        protected override void HandleDisplay(ValueEventArgs value)
        {
            object shown = value is EnumValueEventArgs e ? e.EnumValue
                : value is IntValueEventArgs i ? i.IntValue
                : value is RealValueEventArgs r ? r.RealValue
                : value is BoolValueEventArgs b ? (object)b.BoolValue
                : m_outputValue;
            if (Equals(shown, m_outputValue))
                return;
            m_outputValue = shown;
            OnPropertyChanged(nameof(OutputValue));
        }
    }
}
