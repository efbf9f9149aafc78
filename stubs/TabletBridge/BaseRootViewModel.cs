// Stand-in for the maker's TabletBridge library: the root of the view models one tablet sees.
using PRIRORA.UIFramework.Assigner;

namespace PRIRORA.TabletBridge
{
    public abstract partial class BaseRootViewModel : ContainerViewModel
    {
        public virtual string GetSupportedFeaturesAsString() => "";
    }
}
