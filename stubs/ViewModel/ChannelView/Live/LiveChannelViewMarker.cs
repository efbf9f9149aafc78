// Stand-in for the maker's ViewModel library: only imported by the project, so it needs one type to exist.
namespace PRIRORA.ViewModel.ChannelView.Live
{
    internal static partial class LiveChannelViewMarker
    {
    }
}
