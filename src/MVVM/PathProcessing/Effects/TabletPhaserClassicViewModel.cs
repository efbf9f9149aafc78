/*
 * Adds six label display view models for the classic phaser's parameters on the tablet. The
 * constructor creates them, and LoadInScope binds each one to an assigner control once the base
 * view model has loaded its own scope.
 */
using PRIRORA.DisplayUtils;
using PRIRORA.Effects.ViewModels.Modulation;
using PRIRORA.UIFramework.Assigner;

namespace PRIRORA.LiveTabletBridge.MVVM.PathProcessing.Effects
{
    public class TabletPhaserClassicViewModel : PhaserClassicViewModel
    {
        /// <summary>
        /// Passes false to the base constructor, as the reverb tablet view models here also do.
        /// </summary>
        public TabletPhaserClassicViewModel() : base(false)
        {
            MixDisplay = new LabelDisplayViewModel();
            PolesDisplay = new LabelDisplayViewModel();
            FreqDisplay = new LabelDisplayViewModel();
            FeedbackDisplay = new LabelDisplayViewModel();
            ModRateDisplay = new LabelDisplayViewModel();
            ModDepthDisplay = new LabelDisplayViewModel();
        }

        public LabelDisplayViewModel MixDisplay { get; private set; }
        public LabelDisplayViewModel PolesDisplay { get; private set; }
        public LabelDisplayViewModel FreqDisplay { get; private set; }
        public LabelDisplayViewModel FeedbackDisplay { get; private set; }
        public LabelDisplayViewModel ModRateDisplay { get; private set; }
        public LabelDisplayViewModel ModDepthDisplay { get; private set; }
        public override void LoadInScope(AssignerScope assignerScope)
        {
            base.LoadInScope(assignerScope);

            // The constructor must have run so these keys are not null, since a Dictionary rejects
            // null keys; each control name here matches its property name.
            assignerScope.BuildAssignerControls(
                new System.Collections.Generic.Dictionary<IBuildsAssignerControl, string>
                {
                    {MixDisplay, "MixDisplay" },
                    {PolesDisplay, "PolesDisplay" },
                    {FreqDisplay, "FreqDisplay" },
                    {FeedbackDisplay, "FeedbackDisplay" },
                    {ModRateDisplay, "ModRateDisplay" },
                    {ModDepthDisplay, "ModDepthDisplay" },
                });
        }
    }
}
