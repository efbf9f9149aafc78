// Stand-in for the maker's UIFramework library: bus page navigation; a page's select sends its first regular (negative for dry pages) to FullAndDryPaging.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace PRIRORA.UIFramework.Assigner
{
    public partial class BusNavigationViewModel : ContainerViewModel, ILoadsInAssignerScope
    {
        readonly IntAssignerControlViewModel m_paging = new IntAssignerControlViewModel();
        readonly IntAssignerControlViewModel m_fullNumRegulars = new IntAssignerControlViewModel();
        readonly IntAssignerControlViewModel m_dryNumRegulars = new IntAssignerControlViewModel();
        readonly IntAssignerControlViewModel m_fullPagesSelectable = new IntAssignerControlViewModel();
        readonly IntAssignerControlViewModel m_dryPagesSelectable = new IntAssignerControlViewModel();
        readonly LabelDisplayViewModel m_navigationLabels = new LabelDisplayViewModel();
        int m_nextPage;

        public BusNavigationViewModel(IEnumerable<BusPageSetViewModel> pageSets, int maxRegulars)
        {
            var full = new List<BusPageViewModel>();
            var dry = new List<BusPageViewModel>();
            foreach (BusPageSetViewModel set in pageSets)
            {
                for (int page = 0; page < set.NumPages; page++)
                {
                    int first = page * set.PageSize + 1;
                    int sent = set.IsDry ? -first : first;
                    (set.IsDry ? dry : full).Add(new BusPageViewModel(first, new DelegateCommand(_ => m_paging.RequestSetValue(sent))));
                }
            }
            FullBusPageData = full;
            DryBusPageData = dry;
            SelectNextNavigationPageCmd = new DelegateCommand(_ => SelectNextPage());
            AddChildren(m_paging, m_fullPagesSelectable, m_dryPagesSelectable, m_fullNumRegulars, m_dryNumRegulars, m_navigationLabels);
        }

        public IList<BusPageViewModel> FullBusPageData { get; }
        public IList<BusPageViewModel> DryBusPageData { get; }
        public ICommand SelectNextNavigationPageCmd { get; }

        public void LoadInScope(AssignerScope scope)
        {
            scope.BuildAssignerControls(new Dictionary<IBuildsAssignerControl, string>
            {
                { m_paging, "BusNavigationPanel.FullAndDryPaging" },
                { m_fullPagesSelectable, "BusNavigationPanel.FullPagesSelectable" },
                { m_dryPagesSelectable, "BusNavigationPanel.DryPagesSelectable" },
                { m_fullNumRegulars, "BusNavigationPanel.FullNumRegulars" },
                { m_dryNumRegulars, "BusNavigationPanel.DryNumRegulars" },
                { m_navigationLabels, "BusNavigationPanel.NavigationLabels" },
            });
        }

        void SelectNextPage()
        {
            var pages = FullBusPageData.Concat(DryBusPageData).ToList();
            if (pages.Count == 0)
                return;
            m_nextPage = (m_nextPage + 1) % pages.Count;
            pages[m_nextPage].SelectCommand.Execute(null);
        }
    }
}
