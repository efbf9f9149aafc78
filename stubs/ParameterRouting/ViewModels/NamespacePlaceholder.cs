// Stand-in for the maker's ParameterRouting library: placeholder; the effects view models import this namespace but use nothing from it.
namespace PRIRORA.ParameterRouting.ViewModels
{
    public partial class NamespacePlaceholder
    {
    }
}
