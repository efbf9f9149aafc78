/*
 * Adds seven label display view models for the gated reverb's parameters on the tablet. The
 * constructor creates them and passes them to AddChildren. LoadInScope binds them by name to
 * assigner controls once the base class has loaded its scope.
 */
using PRIRORA.DisplayUtils;
using PRIRORA.Effects.ViewModels.Reverb;
using PRIRORA.UIFramework;
using PRIRORA.UIFramework.Assigner;

namespace PRIRORA.LiveTabletBridge.MVVM.PathProcessing.Effects
{
    public class TabletReverbGatedViewModel : ReverbGatedViewModel
    {
        public TabletReverbGatedViewModel() : base(false) 
        {
            // The properties are assigned inside the call, so they are already set when
            // AddChildren receives the objects.
            AddChildren(MixDisplay = new LabelDisplayViewModel(), SizeDisplay = new LabelDisplayViewModel(), DiffusionDisplay = new LabelDisplayViewModel(),
                ColourDisplay = new LabelDisplayViewModel(), GateTimeDisplay = new LabelDisplayViewModel(), ReleaseDisplay = new LabelDisplayViewModel(),
                ThresholdDisplay = new LabelDisplayViewModel());
        }

        public LabelDisplayViewModel MixDisplay { get; private set; }
        public LabelDisplayViewModel SizeDisplay { get; private set; }
        public LabelDisplayViewModel DiffusionDisplay { get; private set; }
        public LabelDisplayViewModel ColourDisplay { get; private set; }
        public LabelDisplayViewModel GateTimeDisplay { get; private set; }
        public LabelDisplayViewModel ReleaseDisplay { get; private set; }
        public LabelDisplayViewModel ThresholdDisplay { get; private set; }

        public override void LoadInScope(AssignerScope assignerScope)
        {
            base.LoadInScope(assignerScope);

            // Several control names carry a Verb or Gate prefix that the property names lack:
            // SizeDisplay binds to VerbSizeDisplay and ReleaseDisplay to GateReleaseDisplay.
            // Renaming a property therefore does not change the control it binds to.
            assignerScope.BuildAssignerControls(
                    new System.Collections.Generic.Dictionary<IBuildsAssignerControl, string>
                    {
                    {MixDisplay, "MixDisplay"},
                    {SizeDisplay, "VerbSizeDisplay"},
                    {DiffusionDisplay, "VerbDiffusionDisplay"},
                    {ColourDisplay, "VerbColourDisplay"},
                    {GateTimeDisplay, "GateTimeDisplay"},
                    {ReleaseDisplay, "GateReleaseDisplay"},
                    {ThresholdDisplay, "ThresholdDisplay"},
                    });
        }
    }
}
