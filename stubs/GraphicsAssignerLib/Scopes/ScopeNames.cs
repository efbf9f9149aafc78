// Stand-in for the maker's GraphicsAssignerLib library: placeholder so the namespace PRIRORA.GraphicsAssignerLib.Scopes exists (nothing in it is used).
namespace PRIRORA.GraphicsAssignerLib.Scopes
{
    public partial class ScopeNames
    {
    }
}
