// Stand-in for the maker's AssignerNetworked library: a real control showing the effective value of its function.
using PRIRORA.UIFramework.Assigner;

namespace PRIRORA.AssignerNetworked
{
    public partial class EffectiveRealAssignerControlViewModel : RealAssignerControlViewModel
    {
    }
}
