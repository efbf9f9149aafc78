// Stand-in for the maker's TempestUtils library: only imported by the project, so it needs one type to exist.
namespace PRIRORA.TempestUtils
{
    internal static partial class TempestUtilsMarker
    {
    }
}
