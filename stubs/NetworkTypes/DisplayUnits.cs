// Stand-in for the maker's NetworkTypes library: display units of a value.
namespace PRIRORA.NetworkTypes
{
    public enum DisplayUnits
    {
        Dimension = 0,
        DisplayUnitsNone,
        Feet,
        Frames,
        Metres,
        Milliseconds,
        Samples,
    }
}
