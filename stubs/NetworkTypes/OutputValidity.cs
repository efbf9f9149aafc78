// Stand-in for the maker's NetworkTypes library: whether a function's output is shown.
namespace PRIRORA.NetworkTypes
{
    public enum OutputValidity
    {
        Open = 0,
        OutputValidityAlways,
    }
}
