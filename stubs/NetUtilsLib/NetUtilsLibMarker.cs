// Stand-in for the maker's NetUtilsLib library: only imported by the project, so it needs one type to exist.
namespace PRIRORA.NetUtilsLib
{
    internal static partial class NetUtilsLibMarker
    {
    }
}
