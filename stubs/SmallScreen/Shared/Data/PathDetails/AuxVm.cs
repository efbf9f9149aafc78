// Stand-in for the maker's SmallScreen library: a path's aux sends page (twelve aux rows and the parameter selectors); the lock is only kept.
using System.Collections.Generic;
using System.Linq;
using PRIRORA.NetworkTypes;
using PRIRORA.UIFramework.Assigner;

namespace PRIRORA.SmallScreen.Shared.Data.PathDetails
{
    public partial class AuxVm : ContainerViewModel
    {
        public IList<AuxDetailsViewModel> Auxes { get; } = Enumerable.Range(1, 12).Select(n => new AuxDetailsViewModel { Number = n }).ToList();
        public string OptionalInstancePrefix { get; set; }
        public LedSwitchAssignerControlViewModel Lock { get; set; }
        public LedSwitchAssignerControlViewModel SelectGain { get; } = new LedSwitchAssignerControlViewModel();
        public LedSwitchAssignerControlViewModel SelectPan { get; } = new LedSwitchAssignerControlViewModel();
        public LedSwitchAssignerControlViewModel SelectWidth { get; } = new LedSwitchAssignerControlViewModel();
        public LedSwitchAssignerControlViewModel SelectDivergence { get; } = new LedSwitchAssignerControlViewModel();
        public LedSwitchAssignerControlViewModel SelectFrontRear { get; } = new LedSwitchAssignerControlViewModel();
        public LedSwitchAssignerControlViewModel SelectDepth { get; } = new LedSwitchAssignerControlViewModel();
        public LedSwitchAssignerControlViewModel SelectLfeGain { get; } = new LedSwitchAssignerControlViewModel();

        public override void Load()
        {
            base.Load();
            var scope = new AssignerScope { Regularity = AssignerRegularity.Network, Regular = AssignerRegularity.Network.Min(), NamePrefix = OptionalInstancePrefix };
            scope.Load(Auxes);
            scope.Extend("AuxDetails.").BuildAssignerControls(new Dictionary<IBuildsAssignerControl, string>
            {
                { SelectGain, "SelectGain" }, { SelectPan, "SelectPan" }, { SelectWidth, "SelectWidth" },
                { SelectDivergence, "SelectDivergence" }, { SelectFrontRear, "SelectFrontRear" },
                { SelectDepth, "SelectDepth" }, { SelectLfeGain, "SelectLfeGain" },
            });
        }
    }
}
