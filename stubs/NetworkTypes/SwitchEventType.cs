// Stand-in for the maker's NetworkTypes library: switch events.
namespace PRIRORA.NetworkTypes
{
    public enum SwitchEventType
    {
        Press = 0,
        Released,
        Tap,
    }
}
