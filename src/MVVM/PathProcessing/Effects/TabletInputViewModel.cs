/*
 * Keeps an integer copy of a displayed input value and writes it back into OutputValue as the same
 * type OutputValue already holds. HandleDisplay lets the base class handle the event first. It
 * then copies the integer carried by an int or enum event into ValueAsInt. The setter raises a
 * change notification and casts the value to int or to one of three phase scope enum types.
 */
using PRIRORA.NetworkTypes;
using PRIRORA.UIFramework.Assigner;

namespace PRIRORA.LiveTabletBridge.MVVM.PathProcessing.Effects
{
    /// <summary>
    /// The VM to show layout data for the phase scope using the Live Tablet Lissajous display
    /// </summary>
    public class TabletInputViewModel : InputViewModel
    {
        private int m_valueAsInt;
        public TabletInputViewModel()
        {
        }

        public int ValueAsInt
        {
            get { return m_valueAsInt; }
            set
            {
                // Equal values are ignored, so showing the same number again raises no
                // notification and leaves OutputValue untouched.
                if (m_valueAsInt != value)
                {
                    m_valueAsInt = value;
                    OnPropertyChanged("ValueAsInt");
                    // The branch follows the runtime type of the current OutputValue. If it is
                    // null or any other type, only ValueAsInt changes. For example, when
                    // OutputValue holds a PhaseScopePeakHoldTime, setting 2 stores
                    // (PhaseScopePeakHoldTime)2.
                    if (OutputValue is int)
                    {
                        OutputValue = value;
                    }
                    else if (OutputValue is PhaseScopeMeterType)
                    {
                        OutputValue = (PhaseScopeMeterType)ValueAsInt;
                    }
                    else if (OutputValue is PhaseScopePeakHoldTime)
                    {
                        OutputValue = (PhaseScopePeakHoldTime)ValueAsInt;
                    }
                    else if (OutputValue is PhaseScopeLeqIntegration)
                    {
                        OutputValue = (PhaseScopeLeqIntegration)ValueAsInt;
                    }
                }
            }
        }

        protected override void HandleDisplay(ValueEventArgs e)
        {
            base.HandleDisplay(e);
            if (e is IntValueEventArgs)
            {
                ValueAsInt = (e as IntValueEventArgs).IntValue;
            }
            else if (e is EnumValueEventArgs)
            {
                ValueAsInt = (e as EnumValueEventArgs).EnumValueAsInt;
            }
        }
    }
}
