// Stand-in for the maker's AssignerLib library: the assigner's own view of its registries.
namespace PRIRORA.AssignerLib
{
    public interface IAssignerInternals
    {
        int GetControlDictionarySize();
        int GetFunctionDictionarySize();
    }
}
