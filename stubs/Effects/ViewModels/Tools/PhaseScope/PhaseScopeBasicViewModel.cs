// Stand-in for the maker's Effects library: the basic panel of a phase scope.
namespace PRIRORA.Effects.ViewModels.Tools.PhaseScope
{
    public partial class PhaseScopeBasicViewModel
    {
        public PhaseScopeMeterViewModel PhaseScopeMeter { get; } = new PhaseScopeMeterViewModel();
    }
}
