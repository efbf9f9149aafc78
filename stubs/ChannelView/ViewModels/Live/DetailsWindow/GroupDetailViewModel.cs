// Stand-in for the maker's ChannelView library: one VCA or mute group button of the details window (select, name, in/out, label).
using System.Collections.Generic;
using PRIRORA.UIFramework.Assigner;

namespace PRIRORA.ChannelView.ViewModels.Live.DetailsWindow
{
    public partial class GroupDetailViewModel : ILoadsInAssignerScope
    {
        public LedSwitchAssignerControlViewModel SelectButton { get; } = new LedSwitchAssignerControlViewModel();
        public LabelDisplayViewModel Name { get; } = new LabelDisplayViewModel();
        public LedSwitchAssignerControlViewModel InOutButton { get; } = new LedSwitchAssignerControlViewModel();
        public LabelDisplayViewModel ButtonLabel { get; } = new LabelDisplayViewModel();

        public void LoadInScope(AssignerScope scope)
        {
            scope.BuildAssignerControls(new Dictionary<IBuildsAssignerControl, string>
            {
                { SelectButton, "SelectButton" }, { Name, "Name" }, { InOutButton, "InOutButton" }, { ButtonLabel, "ButtonLabel" },
            });
        }
    }
}
