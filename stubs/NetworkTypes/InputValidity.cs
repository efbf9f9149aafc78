// Stand-in for the maker's NetworkTypes library: whether a function accepts input.
namespace PRIRORA.NetworkTypes
{
    public enum InputValidity
    {
        Closed = 0,
        InputValidityAlways,
        Open,
    }
}
