// Stand-in for the maker's AssignerLib library: a momentary function over a latching one; a press toggles the latch, and the latch's state is shown.
using PRIRORA.NetworkTypes;

namespace PRIRORA.AssignerLib.Adaptors
{
    public partial class LatchToMomentarySwitch : AssignerFunction
    {
        readonly AutoEventAssignerControl m_latch;

        public LatchToMomentarySwitch(string latchName, AssignerRegularity regularity, int regular, int index, string momentaryName,
            bool toggleOnPress, string[] legends, AssignerFunctionLocation location)
            : base(momentaryName, regularity, regular, index)
        {
            m_latch = new AutoEventAssignerControl(momentaryName + ".Latch", regularity, regular, index);
            m_latch.DisplayChanged += (sender, e) => SendToDisplays(e);
            Assigner.TheAssigner.AssignByName(m_latch, latchName, regularity, regular, index, location);
        }

        protected override void Input(ValueEventArgs value)
        {
            if (value is SwitchValueEventArgs s && s.SwitchValue != SwitchEventType.Released)
                m_latch.Send(new BoolValueEventArgs(!IsOn(m_latch.LastDisplayedValue)));
        }

        internal static bool IsOn(ValueEventArgs value)
            => (value as BoolValueEventArgs)?.BoolValue == true || (value as LedValueEventArgs)?.IsLit == true;
    }
}
