/*
 * Adds eight label display view models for ReverbDegen parameters on the tablet. The constructor
 * creates them and passes them to AddChildren. After the base class has loaded its own scope,
 * LoadInScope binds each one to the assigner control of the same name.
 */
using PRIRORA.DisplayUtils;
using PRIRORA.Effects.ViewModels.Reverb;
using PRIRORA.UIFramework;
using PRIRORA.UIFramework.Assigner;

namespace PRIRORA.LiveTabletBridge.MVVM.PathProcessing.Effects
{
    public class TabletReverbDegenViewModel : ReverbDegenViewModel
    {
        public TabletReverbDegenViewModel() : base(false) 
        {
            // Each assignment sets a property and yields the new object, so one expression both
            // stores the labels and registers them through AddChildren in this order.
            AddChildren(MixDisplay = new LabelDisplayViewModel(), PreDelayDisplay = new LabelDisplayViewModel(), SizeDisplay = new LabelDisplayViewModel(),
                DampingDisplay = new LabelDisplayViewModel(), TextureDisplay = new LabelDisplayViewModel(), AmountDisplay = new LabelDisplayViewModel(),
                HpfFreqDisplay = new LabelDisplayViewModel(), LpfFreqDisplay = new LabelDisplayViewModel());
        }

        public LabelDisplayViewModel MixDisplay { get; private set; }
        public LabelDisplayViewModel PreDelayDisplay { get; private set; }
        public LabelDisplayViewModel SizeDisplay { get; private set; }
        public LabelDisplayViewModel DampingDisplay { get; private set; }
        public LabelDisplayViewModel TextureDisplay { get; private set; }
        public LabelDisplayViewModel AmountDisplay { get; private set; }
        public LabelDisplayViewModel HpfFreqDisplay { get; private set; }
        public LabelDisplayViewModel LpfFreqDisplay { get; private set; }

        public override void LoadInScope(AssignerScope assignerScope)
        {
            base.LoadInScope(assignerScope);

            // The keys are the objects made in the constructor, so LoadInScope binds the same
            // instances that AddChildren received.
            assignerScope.BuildAssignerControls(
                    new System.Collections.Generic.Dictionary<IBuildsAssignerControl, string>
                    {
                    {MixDisplay, "MixDisplay"},
                    {PreDelayDisplay, "PreDelayDisplay"},
                    {SizeDisplay, "SizeDisplay"},
                    {DampingDisplay, "DampingDisplay"},
                    {TextureDisplay, "TextureDisplay"},
                    {AmountDisplay, "AmountDisplay"},
                    {HpfFreqDisplay, "HpfFreqDisplay"},
                    {LpfFreqDisplay, "LpfFreqDisplay"},
                    });
        }
    }
}
