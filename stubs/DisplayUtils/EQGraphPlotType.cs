// Stand-in for the maker's DisplayUtils library: which curve of an EQ graph is plotted.
namespace PRIRORA.DisplayUtils
{
    public enum EQGraphPlotType
    {
        Magnitude,
        Phase,
        Both
    }
}
