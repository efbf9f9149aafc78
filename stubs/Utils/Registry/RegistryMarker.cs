// Stand-in for the maker's Utils library: only imported by the project, so it needs one type to exist.
namespace PRIRORA.Utils.Registry
{
    internal static partial class RegistryMarker
    {
    }
}
