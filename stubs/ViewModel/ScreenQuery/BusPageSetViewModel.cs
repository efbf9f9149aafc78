// Stand-in for the maker's ViewModel library: one set of bus pages (full or dry) of the screen-query navigation (inert here).
namespace PRIRORA.ViewModel.ScreenQuery
{
    public partial class BusPageSetViewModel : UIFramework.ViewModel
    {
        public BusPageSetViewModel(int busesPerPage, int pages, bool dry)
        {
        }
    }
}
