// Stand-in for the maker's GraphicsAssignerLib library: a function that pages through the regulars of a bus regularity.
using PRIRORA.NetworkTypes;

namespace PRIRORA.GraphicsAssignerLib
{
    public partial interface IPagingFunction
    {
        AssignerRegularity PagedRegularity { get; }
        int FirstRegular { get; }
    }
}
