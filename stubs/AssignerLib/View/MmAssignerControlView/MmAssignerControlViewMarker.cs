// Stand-in for the maker's AssignerLib library: only imported by the project, so it needs one type to exist.
namespace PRIRORA.AssignerLib.View.MmAssignerControlView
{
    internal static partial class MmAssignerControlViewMarker
    {
    }
}
