// Stand-in for the maker's UIFramework library: a set of bus pages (page size, number of pages, full or dry).
namespace PRIRORA.UIFramework.Assigner
{
    public partial class BusPageSetViewModel
    {
        public BusPageSetViewModel(int pageSize, int numPages, bool isDry = false)
        {
            PageSize = pageSize;
            NumPages = numPages;
            IsDry = isDry;
        }

        public int PageSize { get; }
        public int NumPages { get; }
        public bool IsDry { get; }
    }
}
