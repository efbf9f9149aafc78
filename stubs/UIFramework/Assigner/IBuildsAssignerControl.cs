// Stand-in for the maker's UIFramework library: a view model that makes one assigner control, named in a scope.
namespace PRIRORA.UIFramework.Assigner
{
    public partial interface IBuildsAssignerControl
    {
        void BuildAssignerControl(AssignerScope scope, string name);
    }
}
