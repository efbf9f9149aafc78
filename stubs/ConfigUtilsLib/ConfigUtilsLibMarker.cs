// Stand-in for the maker's ConfigUtilsLib library: only imported by the project, so it needs one type to exist.
namespace PRIRORA.ConfigUtilsLib
{
    internal static partial class ConfigUtilsLibMarker
    {
    }
}
