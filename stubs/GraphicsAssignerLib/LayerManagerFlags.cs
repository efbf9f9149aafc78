// Stand-in for the maker's GraphicsAssignerLib library: which layers the layer manager makes.
namespace PRIRORA.GraphicsAssignerLib
{
    public enum LayerManagerFlags
    {
        eAllLayers,
    }
}
