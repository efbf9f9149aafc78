// Stand-in for the maker's GraphicsAssignerLib library: the layer of every path on the console.
namespace PRIRORA.GraphicsAssignerLib
{
    public partial class OverviewLayer : AssignerLayer
    {
    }
}
