// Stand-in for the maker's UIFramework library: placeholder; the effects view models import this namespace but use nothing from it.
namespace PRIRORA.UIFramework.ViewModels.Common
{
    public partial class NamespacePlaceholder
    {
    }
}
