// Stand-in for the maker's UtilsLib library: clamps a value into a range.
namespace PRIRORA.UtilsLib.Ranges
{
    public static partial class RangeLimitHelper
    {
        public static double RangeLimit(this double value, double min, double max)
            => value < min ? min : value > max ? max : value;
    }
}
