/*
 * View model for one fader in a bank button's strip row, holding a gain control and a meter. Load
 * opens a channel scope with regular 1 and extends it with a name built from the instance prefix,
 * button index and strip index. It loads the children in that scope and binds FaderGain to "Gain"
 * and Meter to "Meter".
 */
using PRIRORA.UIFramework.Assigner;

namespace PRIRORA.LiveTabletBridge.MVVM
{
    public class BankButtonFaderStrip : ContainerViewModel
    {
        private readonly int m_stripIdx;
        private readonly int m_buttonIdx;
        private readonly string m_instPrefix;

        public BankButtonFaderStrip(string instPrefix, int buttonIndex, int stripIdx)
        {
            AddChildren(new UIFramework.ViewModel[]
            {
                FaderGain = new RealAssignerControlViewModel(),
                Meter = new TabletPathSignalViewModel()
            });

            m_stripIdx = stripIdx;
            m_instPrefix = instPrefix;
            m_buttonIdx = buttonIndex;
        }

        public RealAssignerControlViewModel FaderGain { get; set; }
        public TabletPathSignalViewModel Meter { get; private set; }

        public override void Load()
        {
            base.Load();

            using (AssignerScope assignerScope = new AssignerScope { Regularity = NetworkTypes.AssignerRegularity.Channel, Regular = 1 })
            {
                // For example, prefix "LiveTab1_", button 2 and strip 3 give
                // "LiveTab1_BankControls2Fader3.", so the two indices keep each fader's scope
                // distinct.
                using (var scope = assignerScope.Extend(m_instPrefix + "BankControls" + m_buttonIdx + "Fader" + m_stripIdx + "."))
                {
                    LoadAllScopedChildren(scope);

                    scope.BuildAssignerControls(new System.Collections.Generic.Dictionary<IBuildsAssignerControl, string>
                    {
                        { FaderGain, "Gain" },
                        { Meter, "Meter" }
                    });
                }
            }
        }

        public void UpdateMeter()
        {
            Meter.UpdateAllMeterDisplayComponents();
        }
    }
}
