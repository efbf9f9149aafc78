// Stand-in for the maker's PriroraUtils library: only imported by the project, so it needs one type to exist.
namespace PRIRORA.PriroraUtils.Track
{
    internal static partial class TrackMarker
    {
    }
}
