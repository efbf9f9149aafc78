// Stand-in for the maker's Effects library: one dynamic EQ band (numbered from 1) with its select switch.
using System.Collections.Generic;
using PRIRORA.UIFramework.Assigner;

namespace PRIRORA.Effects.ViewModels.Dynamics.DynamicEQ
{
    public partial class DynamicEQBandViewModel
    {
        public DynamicEQBandViewModel(int bandNum)
        {
            BandNum = bandNum;
        }

        public int BandNum { get; }
        public LedSwitchAssignerControlViewModel IsSelected { get; } = new LedSwitchAssignerControlViewModel();
        public DynamicEQBandEqViewModel EQ { get; } = new DynamicEQBandEqViewModel();

        public void LoadInScope(AssignerScope assignerScope)
        {
            assignerScope.Extend("Band" + BandNum + ".").BuildAssignerControls(new Dictionary<IBuildsAssignerControl, string>
            {
                { IsSelected, "IsSelected" },
                { EQ.StaticGain.SelectViewModel, "SelectStaticGain" },
                { EQ.GainRange.SelectViewModel, "SelectGainRange" }
            });
        }
    }
}
