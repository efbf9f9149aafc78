// Stand-in for the maker's AssignerLib library: an assigner that reports how full its dictionaries are.
namespace PRIRORA.AssignerLib
{
    public interface IReportsAssignerDictionarySizes
    {
        int GetControlDictionarySize();
        int GetFunctionDictionarySize();
    }
}
