// Stand-in for the maker's ViewModel library: one bus row of the screen-query page (inert here).
using PRIRORA.UIFramework.Assigner;

namespace PRIRORA.ViewModel.ScreenQuery
{
    public partial class ScreenQueryControlViewModel : UIFramework.ViewModel, ILoadsInAssignerScope
    {
        public ScreenQueryControlViewModel(string instPrefix, int index)
        {
        }

        public void LoadInScope(AssignerScope scope)
        {
        }
    }
}
