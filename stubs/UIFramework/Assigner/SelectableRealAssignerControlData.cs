// Stand-in for the maker's UIFramework library: a real control that can also be selected on the surface.
namespace PRIRORA.UIFramework.Assigner
{
    public partial class SelectableRealAssignerControlData : RealAssignerControlViewModel
    {
        public SelectableRealAssignerControlData(bool isSelectable = false)
        {
            IsSelectable = isSelectable;
        }

        public bool IsSelectable { get; }
    }
}
