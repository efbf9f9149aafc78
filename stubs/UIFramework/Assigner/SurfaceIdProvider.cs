// Stand-in for the maker's UIFramework library: supplies the surface id of the control view models (kept only).
namespace PRIRORA.UIFramework.Assigner
{
    public partial class SurfaceIdProvider
    {
    }
}
