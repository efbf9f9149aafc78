// Stand-in for the maker's AssignerLib library: the assigner dictionary sizes (no ini file here, so the defaults).
namespace PRIRORA.AssignerLib
{
    public partial class AssignerDictionarySizeManager
    {
        const int DefaultControlDictionarySize = 8192;
        const int DefaultFunctionDictionarySize = 32768;

        public AssignerDictionarySizeManager(IReportsAssignerDictionarySizes reporter)
        {
        }

        public static int FetchControlDictionarySizeFromIniFile() => DefaultControlDictionarySize;

        public static int FetchFunctionDictionarySizeFromIniFile() => DefaultFunctionDictionarySize;
    }
}
