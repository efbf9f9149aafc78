// Stand-in for the maker's NetworkTypes library: LED states.
namespace PRIRORA.NetworkTypes
{
    public enum LedStatus
    {
        Steady,
    }
}
