// Stand-in for the maker's ChannelView library: a page of VCA buttons with its paging input and the console's VCA count.
using System.Collections.Generic;
using System.Linq;
using PRIRORA.UIFramework.Assigner;

namespace PRIRORA.ChannelView.ViewModels.Live.DetailsWindow
{
    public partial class PagedVcasViewModel : ContainerViewModel, ILoadsInAssignerScope
    {
        public PagedVcasViewModel(int perPage = 36)
        {
            Vcas = Enumerable.Range(0, perPage).Select(_ => new GroupDetailViewModel()).ToList();
        }

        public IList<GroupDetailViewModel> Vcas { get; }
        public InputViewModel VcaBayPagesInput { get; } = new InputViewModel();
        public InputViewModel VcaPaging { get; } = new InputViewModel();
        public IntAssignerControlViewModel VcaMaxPaths { get; } = new IntAssignerControlViewModel();

        public void LoadInScope(AssignerScope scope)
        {
            for (int i = 0; i < Vcas.Count; i++)
            {
                AssignerScope vcaScope = scope.Extend("VCADetails.");
                vcaScope.Index = i + 1;
                Vcas[i].LoadInScope(vcaScope);
            }
            scope.BuildAssignerControls(new Dictionary<IBuildsAssignerControl, string>
            {
                { VcaBayPagesInput, "VcaBayPagesInput" }, { VcaPaging, "VcaBayPaging" }, { VcaMaxPaths, "VcaMaxPaths" },
            });
        }
    }
}
