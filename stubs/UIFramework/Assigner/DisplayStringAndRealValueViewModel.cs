// Stand-in for the maker's UIFramework library: a real control and the label showing its display string.
namespace PRIRORA.UIFramework.Assigner
{
    public partial class DisplayStringAndRealValueViewModel : ViewModel
    {
        public RealAssignerControlViewModel Value { get; } = new RealAssignerControlViewModel();
        public LabelDisplayViewModel DisplayString { get; } = new LabelDisplayViewModel();

        public void LoadInScope(AssignerScope scope, string valueName, string displayName)
        {
            Value.BuildAssignerControl(scope, valueName);
            DisplayString.BuildAssignerControl(scope, displayName);
        }
    }
}
