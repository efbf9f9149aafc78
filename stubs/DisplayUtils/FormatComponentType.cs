// Stand-in for the maker's DisplayUtils library: what part of a speaker format a graph entry stands for.
namespace PRIRORA.DisplayUtils
{
    public enum FormatComponentType
    {
        Node
    }
}
