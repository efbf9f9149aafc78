// Stand-in for the maker's NetworkTypes library: a switch event (press, release, tap).
namespace PRIRORA.NetworkTypes
{
    public partial class SwitchValueEventArgs : ValueEventArgs
    {
        public SwitchValueEventArgs(SwitchEventType value) { SwitchValue = value; }
        public SwitchEventType SwitchValue { get; }
    }
}
