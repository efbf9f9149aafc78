/*
 * View model for a panel of twelve stems. It also holds a shared set of parameter selector
 * switches and a paging control. Load opens an assigner scope at regular 1, index 0, with an
 * optional prefix, and passes it to the scoped children first. It then binds the selectors under
 * "StemDetails." and the paging control under "StemNavigation." in extensions of that scope.
 * PageToStemNumber goes through the paging control rather than changing any local state.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using PRIRORA.NetworkTypes;
using PRIRORA.UIFramework;
using PRIRORA.UIFramework.Assigner;

namespace PRIRORA.LiveTabletBridge.MVVM.PathProcessing.Stem
{
    public class StemVm : SelectablePanelViewModel
    {
        public StemVm()
        {
            // Stems are numbered 1 to 12, and each number becomes that stem's scope index when it
            // loads.
            AddChildren(Stems = new ObservableCollection<StemDetailsVm>
                (Enumerable.Range(1, StemCount).Select(n => new StemDetailsVm { Number = n })));
            AddChildren(
                SelectGain = new LedSwitchAssignerControlViewModel(),
                SelectPan = new LedSwitchAssignerControlViewModel(),
                SelectWidth = new LedSwitchAssignerControlViewModel(),
                SelectDivergence = new LedSwitchAssignerControlViewModel(),
                SelectFrontRear = new LedSwitchAssignerControlViewModel(),
                SelectDepth = new LedSwitchAssignerControlViewModel(),
                SelectLfeGain = new LedSwitchAssignerControlViewModel(),
                StemPaging = new IntAssignerControlViewModel()
            );
        }

        public ObservableCollection<StemDetailsVm> Stems { get; private set; }
        public int StemCount => 12;

        public LedSwitchAssignerControlViewModel SelectGain { get; private set; }
        public LedSwitchAssignerControlViewModel SelectPan { get; private set; }
        public LedSwitchAssignerControlViewModel SelectWidth { get; private set; }
        public LedSwitchAssignerControlViewModel SelectDivergence { get; private set; }
        public LedSwitchAssignerControlViewModel SelectFrontRear { get; private set; }
        public LedSwitchAssignerControlViewModel SelectDepth { get; private set; }
        public LedSwitchAssignerControlViewModel SelectLfeGain { get; private set; }
        public IntAssignerControlViewModel StemPaging { get; private set; }

        /// <summary>
        /// Unlike the other controls, Lock is not created or bound here and stays null unless a
        /// caller assigns it.
        /// </summary>
        public LedSwitchAssignerControlViewModel Lock { get; set; }

        public string OptionalInstancePrefix { get; set; } = null;

        public override void Load()
        {
            base.Load();

            using (
                AssignerScope assignerScope = new AssignerScope
                {
                    Regularity = AssignerRegularity.RegularOnly,
                    Regular = 1,
                    Index = 0,
                    NamePrefix = this.OptionalInstancePrefix
                }
            )
            {
                // The children receive the scope before the selector and paging controls are
                // built.
                LoadAllScopedChildren(assignerScope);

                // The selector names are shared by the whole panel rather than repeated for each
                // stem.
                assignerScope.Extend("StemDetails.").BuildAssignerControls(new Dictionary<IBuildsAssignerControl, string>
                {
                    { SelectGain, "SelectGain" },
                    { SelectPan, "SelectPan" },
                    { SelectWidth, "SelectWidth" },
                    { SelectDivergence, "SelectDivergence" },
                    { SelectFrontRear, "SelectFrontRear" },
                    { SelectDepth, "SelectDepth" },
                    { SelectLfeGain, "SelectLfeGain" }
                });

                assignerScope.Extend("StemNavigation.").BuildAssignerControls(new Dictionary<IBuildsAssignerControl, string>
                {
                    { StemPaging, "Paging" }
                });
            }
        }

        public void PageToStemNumber(int stemNumber)
        {
            // This only requests the value; the page changes through the bound control and not by
            // writing local state.
            StemPaging.RequestSetValue(stemNumber);
        }
    }
}
