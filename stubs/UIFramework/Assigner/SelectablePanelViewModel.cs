// Stand-in for the maker's UIFramework library: a container panel that can be selected.
namespace PRIRORA.UIFramework.Assigner
{
    public partial class SelectablePanelViewModel : ContainerViewModel
    {
    }
}
