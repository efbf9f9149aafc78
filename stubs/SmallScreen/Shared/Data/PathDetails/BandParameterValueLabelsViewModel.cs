// Stand-in for the maker's SmallScreen library: the EQ band filter-type buttons (three per band).
using System.Collections.Generic;
using System.Linq;
using PRIRORA.UIFramework.Assigner;

namespace PRIRORA.SmallScreen.Shared.Data.PathDetails
{
    public partial class BandParameterValueLabelsViewModel : ILoadsInAssignerScope
    {
        static readonly string[] s_buttonNames =
        {
            "B1Shelv", "B1Const", "B1Legacy", "B2Const", "B2Legacy", "B2Notch",
            "B3Const", "B3Legacy", "B3Notch", "B4Shelv", "B4Const", "B4Legacy"
        };

        public IList<LedSwitchAssignerControlViewModel> FilterButtons { get; }
            = s_buttonNames.Select(_ => new LedSwitchAssignerControlViewModel()).ToList();

        public void LoadInScope(AssignerScope scope)
        {
            for (int i = 0; i < s_buttonNames.Length; i++)
                scope.BuildAssignerControl(FilterButtons[i], s_buttonNames[i]);
        }

        public void SendFilterButtonPressFor(int button)
        {
            FilterButtons[button].SendPress();
        }
    }
}
