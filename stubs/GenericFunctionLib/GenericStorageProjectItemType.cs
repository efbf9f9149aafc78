// Stand-in for the maker's GenericFunctionLib library: the kinds of generic storage project items.
namespace PRIRORA.GenericFunctionLib
{
    public enum GenericStorageProjectItemType
    {
        eWisMode,
    }
}
