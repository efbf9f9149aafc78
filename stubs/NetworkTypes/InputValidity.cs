// Stand-in for the maker's NetworkTypes library: whether a function accepts input.
namespace PRIRORA.NetworkTypes
{
    public enum InputValidity
    {
        Open = 0,
        InputValidityAlways,
        Closed,
    }
}
