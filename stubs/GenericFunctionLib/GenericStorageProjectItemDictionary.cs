// Stand-in for the maker's GenericFunctionLib library: project items kept in generic storage.
namespace PRIRORA.GenericFunctionLib
{
    public partial class GenericStorageProjectItemDictionary
    {
        public GenericStorageProjectItemDictionary(ProjectLib.Client client, GenericStorageProjectItemType[] itemTypes)
        {
        }
    }
}
