// Stand-in for the maker's Effects library: placeholder; the effects view models import this namespace but use nothing from it.
namespace PRIRORA.Effects.ViewModels.Distortion
{
    public partial class NamespacePlaceholder
    {
    }
}
