// Stand-in for the maker's NetworkTypes library: the kind of program on the console network.
namespace PRIRORA.NetworkTypes
{
    public enum ComponentType
    {
        LiveTablet,
    }
}
