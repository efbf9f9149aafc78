// Stand-in for the maker's AssignerLib library: a function whose LED toggles on each press.
using PRIRORA.NetworkTypes;

namespace PRIRORA.AssignerLib
{
    public partial class ToggleSwitchFunction : AssignerFunction
    {
        public ToggleSwitchFunction(string name, AssignerRegularity regularity, int index, int id, string[] namesForDisp, bool hasTracked = false)
            : base(name, regularity, index, id, DisplayAs.Led, LedValueEventArgs.Off)
        {
            AddLegends(namesForDisp);
        }

        public bool IsOn => (LastDisplayedValue as LedValueEventArgs)?.IsLit == true;

        protected override void Input(ValueEventArgs value)
        {
            if (value is SwitchValueEventArgs s && s.SwitchValue != SwitchEventType.Released)
                SendToDisplays(IsOn ? LedValueEventArgs.Off : LedValueEventArgs.On);
        }
    }
}
