// Stand-in for the maker's NetworkTypes library: which assigner server layer a server is on.
namespace PRIRORA.NetworkTypes
{
    public enum ServerLocation
    {
        ServerLayer0,
        ServerLayer1,
        ServerLayer2,
        ServerLayer3,
    }
}
