// Stand-in for the maker's GraphicsAssignerLib library: a layer, an ordered list of paths.
using PRIRORA.NetworkTypes;

namespace PRIRORA.GraphicsAssignerLib
{
    public delegate void LayerChangedHandler(int index1, int index2);

    public partial interface IAssignerLayer
    {
        event LayerChangedHandler OnLayerChanged;
        int GetNumberOfRegulars();
        void GetRegular(int position, out int regular, out AssignerRegularity regularity);
    }
}
