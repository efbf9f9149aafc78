/*
 * Adds eight tablet label displays to the band-split chorus effect view model: an overall mix, a
 * mod depth and rate for each of the low, mid and high bands, and a band mix. The labels are
 * created in the constructor, which passes false to the base. LoadInScope binds them after the
 * base has bound its own controls, each under an id equal to its property name.
 */
using System.Collections.Generic;
using PRIRORA.Effects.ViewModels.Modulation;
using PRIRORA.UIFramework.Assigner;

namespace PRIRORA.LiveTabletBridge.MVVM.PathProcessing.Effects
{
    public class TabletChorusBandSplitViewModel : ChorusBandSplitViewModel
    {
        /// <summary>
        /// Creating the labels here means they exist before LoadInScope runs, which matters because
        /// a Dictionary throws on a null key.
        /// </summary>
        public TabletChorusBandSplitViewModel() : base(false)
        {
            MixDisplay = new LabelDisplayViewModel();
            ModDepthLowDisplay = new LabelDisplayViewModel();
            ModRateLowDisplay = new LabelDisplayViewModel();
            ModDepthMidDisplay = new LabelDisplayViewModel();
            ModRateMidDisplay = new LabelDisplayViewModel();
            ModDepthHighDisplay = new LabelDisplayViewModel();
            ModRateHighDisplay = new LabelDisplayViewModel();
            BandMixDisplay = new LabelDisplayViewModel();
        }

        public LabelDisplayViewModel MixDisplay { get; private set; }

        public LabelDisplayViewModel ModDepthLowDisplay { get; private set; }

        public LabelDisplayViewModel ModRateLowDisplay { get; private set; }

        public LabelDisplayViewModel ModDepthMidDisplay { get; private set; }

        public LabelDisplayViewModel ModRateMidDisplay { get; private set; }

        public LabelDisplayViewModel ModDepthHighDisplay { get; private set; }

        public LabelDisplayViewModel ModRateHighDisplay { get; private set; }

        public LabelDisplayViewModel BandMixDisplay { get; private set; }

        /// <summary>
        /// The base binding comes first, followed by the eight label ids.
        /// </summary>
        public override void LoadInScope(AssignerScope assignerScope)
        {
            base.LoadInScope(assignerScope);

            assignerScope.BuildAssignerControls(new Dictionary<IBuildsAssignerControl, string>
            {
                {MixDisplay, "MixDisplay"},
                {ModDepthLowDisplay, "ModDepthLowDisplay"},
                {ModRateLowDisplay, "ModRateLowDisplay"},
                {ModDepthMidDisplay, "ModDepthMidDisplay"},
                {ModRateMidDisplay, "ModRateMidDisplay"},
                {ModDepthHighDisplay, "ModDepthHighDisplay"},
                {ModRateHighDisplay, "ModRateHighDisplay"},
                {BandMixDisplay, "BandMixDisplay"},
            });
        }
    }
}
