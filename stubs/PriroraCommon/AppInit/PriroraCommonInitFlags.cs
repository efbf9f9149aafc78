// Stand-in for the maker's PriroraCommon library: which common services the program starts.
using System;

namespace PRIRORA.PriroraCommon.AppInit
{
    [Flags]
    public enum PriroraCommonInitFlags
    {
        CatchCoreFullExceptionFilter = 1,
        UiFramework = 2,
        UiFrameworkFunctionViewer = 4,
        UiFrameworkEmulatedHardware = 8,
        ProjectClientDownloadFailureUi = 16,
    }
}
