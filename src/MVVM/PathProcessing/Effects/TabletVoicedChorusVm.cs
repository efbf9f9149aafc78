/*
 * Extends the voiced chorus view model with four text displays for mix, mod rate, mod depth and
 * width. The base LoadInScope binds its own controls first, and then these displays are bound
 * under names equal to their property names.
 */
using PRIRORA.Effects.ViewModels.Modulation;
using PRIRORA.NetworkTypes;
using PRIRORA.UIFramework.Assigner;

namespace PRIRORA.LiveTabletBridge.MVVM.PathProcessing.Effects
{
    public class TabletVoicedChorusVm : VoicedChorusViewModel
    {
        public TabletVoicedChorusVm(EffectsRackType type) : base(type, false)
        {
            // The displays are created here so that they exist before LoadInScope binds them.
            MixDisplay = new LabelDisplayViewModel();
            ModRateDisplay = new LabelDisplayViewModel();
            ModDepthDisplay = new LabelDisplayViewModel();
            WidthDisplay = new LabelDisplayViewModel();
        }

        public LabelDisplayViewModel MixDisplay { get; private set; }
        public LabelDisplayViewModel ModRateDisplay { get; private set; }
        public LabelDisplayViewModel ModDepthDisplay { get; private set; }
        public LabelDisplayViewModel WidthDisplay { get; private set; }

        public override void LoadInScope(AssignerScope assignerScope)
        {
            base.LoadInScope(assignerScope);

            // The target-typed new takes its dictionary type from the BuildAssignerControls
            // parameter.
            assignerScope.BuildAssignerControls(new()
            {
                {MixDisplay, nameof(MixDisplay)},
                {ModRateDisplay, nameof(ModRateDisplay)},
                {ModDepthDisplay, nameof(ModDepthDisplay)},
                {WidthDisplay, nameof(WidthDisplay)},
            });
        }
    }
}
