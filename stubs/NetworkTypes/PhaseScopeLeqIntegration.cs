// Stand-in for the maker's NetworkTypes library: a phase scope setting, sent as its integer value.
namespace PRIRORA.NetworkTypes
{
    public enum PhaseScopeLeqIntegration
    {
    }
}
