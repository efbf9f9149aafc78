// Stand-in for the maker's DisplayUtils library: the shape of one EQ section.
namespace PRIRORA.DisplayUtils
{
    public enum EQFilterType
    {
        Bell,
        LowShelf,
        HighShelf,
        Notch,
        HighPass,
        LowPass,
        AllPass
    }
}
