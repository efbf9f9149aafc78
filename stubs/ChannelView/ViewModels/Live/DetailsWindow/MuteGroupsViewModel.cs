// Stand-in for the maker's ChannelView library: the mute group buttons of the details window and the mute safe button.
using System.Collections.Generic;
using System.Linq;
using PRIRORA.UIFramework.Assigner;

namespace PRIRORA.ChannelView.ViewModels.Live.DetailsWindow
{
    public partial class MuteGroupsViewModel : ContainerViewModel, ILoadsInAssignerScope
    {
        public IList<GroupDetailViewModel> MuteGroups { get; } = Enumerable.Range(0, 10).Select(_ => new GroupDetailViewModel()).ToList();
        public GroupDetailViewModel Safe { get; } = new GroupDetailViewModel();

        public void LoadInScope(AssignerScope scope)
        {
            for (int i = 0; i < MuteGroups.Count; i++)
            {
                AssignerScope groupScope = scope.Extend("MGDetails.");
                groupScope.Index = i + 1;
                MuteGroups[i].LoadInScope(groupScope);
            }
            Safe.LoadInScope(scope.Extend("Safe.MGDetails."));
        }
    }
}
