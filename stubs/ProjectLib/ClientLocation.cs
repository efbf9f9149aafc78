// Stand-in for the maker's ProjectLib library: where a project client runs.
namespace PRIRORA.ProjectLib
{
    public enum ClientLocation
    {
        eTablet,
    }
}
