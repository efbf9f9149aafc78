// Stand-in for the maker's FrontPanel library: placeholder so the namespaces PRIRORA.FrontPanel.Shared.Query.Patching, .Query and .Shared exist (nothing in them is used).
namespace PRIRORA.FrontPanel.Shared.Query.Patching
{
    public partial class PatchingQuery
    {
    }
}
