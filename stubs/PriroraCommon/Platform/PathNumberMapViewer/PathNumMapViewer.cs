// Stand-in for the maker's PriroraCommon platform library: the console's map from path regulars to the numbers shown for them.
using PRIRORA.NetworkTypes;

namespace PRIRORA.PriroraCommon.Platform.PathNumberMapViewer
{
    public partial class PathNumMapViewer
    {
        public static PathNumMapViewer TheViewer { get; } = new PathNumMapViewer();

        public int? GetDisplayNumber(AssignerRegularity regularity, int regular)
        {
            return regular;
        }
    }
}
