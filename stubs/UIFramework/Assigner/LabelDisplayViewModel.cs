// Stand-in for the maker's UIFramework library: a label showing its function's display text.
using System.Globalization;
using PRIRORA.NetworkTypes;

namespace PRIRORA.UIFramework.Assigner
{
    public partial class LabelDisplayViewModel : AssignerControlViewModel
    {
        string m_labelDisplayText;

        public string LabelDisplayText
        {
            get { return m_labelDisplayText; }
            private set
            {
                if (m_labelDisplayText == value)
                    return;
                m_labelDisplayText = value;
                OnPropertyChanged(nameof(LabelDisplayText));
            }
        }

        protected override void HandleDisplay(ValueEventArgs value)
        {
            if (value is StringValueEventArgs s)
                LabelDisplayText = s.StringValue;
            else if (value is RealValueEventArgs r)
                LabelDisplayText = r.RealValue.ToString(CultureInfo.InvariantCulture);
            else if (value is IntValueEventArgs i)
                LabelDisplayText = i.IntValue.ToString(CultureInfo.InvariantCulture);
            else if (value == ValueEventArgs.NoValue)
                LabelDisplayText = null;
        }
    }
}
