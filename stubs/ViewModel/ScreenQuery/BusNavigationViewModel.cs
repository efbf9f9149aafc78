// Stand-in for the maker's ViewModel library: the page navigation of the screen-query page (inert here).
using PRIRORA.UIFramework.Assigner;

namespace PRIRORA.ViewModel.ScreenQuery
{
    public partial class BusNavigationViewModel : UIFramework.ViewModel, ILoadsInAssignerScope
    {
        public BusNavigationViewModel(BusPageSetViewModel[] pageSets, int maxRegulars)
        {
        }

        public void LoadInScope(AssignerScope scope)
        {
        }
    }
}
