// Stand-in for the maker's NetworkDatabaseLib library: only imported by the project, so it needs one type to exist.
namespace PRIRORA.NetworkDatabaseLib
{
    internal static partial class NetworkDatabaseLibMarker
    {
    }
}
