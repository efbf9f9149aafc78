// Stand-in for the maker's UIFramework library: a view model that builds its controls inside an assigner scope.
namespace PRIRORA.UIFramework.Assigner
{
    public partial interface ILoadsInAssignerScope
    {
        void LoadInScope(AssignerScope scope);
    }
}
