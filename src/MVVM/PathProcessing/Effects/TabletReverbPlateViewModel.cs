/*
 * Adds eight label display view models for the plate reverb's parameters on the tablet. They are
 * created inside the AddChildren call in the constructor. LoadInScope binds each one to a named
 * assigner control after the base scope is loaded.
 */
using PRIRORA.DisplayUtils;
using PRIRORA.Effects.ViewModels.Reverb;
using PRIRORA.UIFramework;
using PRIRORA.UIFramework.Assigner;

namespace PRIRORA.LiveTabletBridge.MVVM.PathProcessing.Effects
{
    public class TabletReverbPlateViewModel : ReverbPlateViewModel
    {
        public TabletReverbPlateViewModel() : base(false) 
        { 
            AddChildren(MixDisplay = new LabelDisplayViewModel(), SizeDisplay = new LabelDisplayViewModel(), DiffusionDisplay = new LabelDisplayViewModel(),
                ColourDisplay = new LabelDisplayViewModel(), VerbMixDisplay = new LabelDisplayViewModel(), DecayDisplay = new LabelDisplayViewModel(),
                DampLoDisplay = new LabelDisplayViewModel(), DampHiDisplay = new LabelDisplayViewModel());
        }

        public LabelDisplayViewModel MixDisplay { get; private set; }
        /// <summary>
        /// The property declaration order differs from both the AddChildren order and the binding
        /// order, so only the dictionary entries link a property to its control.
        /// </summary>
        public LabelDisplayViewModel VerbMixDisplay { get; private set; }
        public LabelDisplayViewModel SizeDisplay { get; private set; }
        public LabelDisplayViewModel DecayDisplay { get; private set; }
        public LabelDisplayViewModel DiffusionDisplay { get; private set; }
        public LabelDisplayViewModel DampLoDisplay { get; private set; }
        public LabelDisplayViewModel DampHiDisplay { get; private set; }
        public LabelDisplayViewModel ColourDisplay { get; private set; }

        public override void LoadInScope(AssignerScope assignerScope)
        {
            base.LoadInScope(assignerScope);

            // Control names differ from property names: VerbMixDisplay binds to ErVerbMixDisplay,
            // DampLoDisplay to VerbDampLowDisplay and DampHiDisplay to VerbDampHighDisplay. The
            // rest gain a Verb prefix, except MixDisplay.
            assignerScope.BuildAssignerControls(
                    new System.Collections.Generic.Dictionary<IBuildsAssignerControl, string>
                    {
                    {MixDisplay, "MixDisplay"},
                    {SizeDisplay, "VerbSizeDisplay"},
                    {DiffusionDisplay, "VerbDiffusionDisplay"},
                    {ColourDisplay, "VerbColourDisplay"},
                    {VerbMixDisplay, "ErVerbMixDisplay"},
                    {DecayDisplay, "VerbDecayDisplay"},
                    {DampLoDisplay, "VerbDampLowDisplay"},
                    {DampHiDisplay, "VerbDampHighDisplay"},
                    });
        }
    }
}
