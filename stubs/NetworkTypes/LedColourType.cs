// Stand-in for the maker's NetworkTypes library: LED colours.
namespace PRIRORA.NetworkTypes
{
    public enum LedColourType
    {
        None = 0,
        BlueLedColour = 1,
        Bright,
        Green,
        Grey,
        LedColourTypeNone,
        MenuGreen,
        MenuMagenta,
        Off,
        Red,
        RoutingBlue,
        RoutingRed,
        Yellow,
    }
}
