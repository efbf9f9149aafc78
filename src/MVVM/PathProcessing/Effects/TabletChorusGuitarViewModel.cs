/*
 * Adds seven label displays for the chorus parameters to the base chorus view model and binds them
 * to controls of the same names after the base controls are loaded.
 */
using System.Collections.Generic;
using PRIRORA.Effects.ViewModels.Modulation;
using PRIRORA.UIFramework.Assigner;

namespace PRIRORA.LiveTabletBridge.MVVM.PathProcessing.Effects
{
    public class TabletChorusGuitarViewModel : ChorusGuitarViewModel
    {
        /// <summary>
        /// The displays are created here so they already exist when LoadInScope hands them to the
        /// scope.
        /// </summary>
        public TabletChorusGuitarViewModel():base(false)
        {
            MixDisplay = new LabelDisplayViewModel();
            ModRateDisplay = new LabelDisplayViewModel();
            ModDepthDisplay = new LabelDisplayViewModel();
            WidthDisplay = new LabelDisplayViewModel();
            ToneLowDisplay = new LabelDisplayViewModel();
            ToneMidDisplay = new LabelDisplayViewModel();
            ToneHighDisplay = new LabelDisplayViewModel();
        }

        public LabelDisplayViewModel MixDisplay { get; private set;}
        public LabelDisplayViewModel ModRateDisplay { get; private set; }
        public LabelDisplayViewModel ModDepthDisplay { get; private set; }
        public LabelDisplayViewModel WidthDisplay { get; private set; }
        public LabelDisplayViewModel ToneLowDisplay { get; private set; }
        public LabelDisplayViewModel ToneMidDisplay { get; private set; }
        public LabelDisplayViewModel ToneHighDisplay { get; private set; }

        public override void LoadInScope(AssignerScope assignerScope)
        {
            base.LoadInScope(assignerScope);
            // The dictionary is keyed by the view model itself, so each display must be a distinct
            // instance. The string values are the control names looked up in the scope and are
            // spelled to match the property names.
            assignerScope.BuildAssignerControls(new Dictionary<IBuildsAssignerControl, string>
            {
                {MixDisplay, @"MixDisplay"},
                {ModRateDisplay, @"ModRateDisplay"},
                {ModDepthDisplay, @"ModDepthDisplay"},
                {WidthDisplay, @"WidthDisplay"},
                {ToneLowDisplay, @"ToneLowDisplay"},
                {ToneMidDisplay, @"ToneMidDisplay"},
                {ToneHighDisplay, @"ToneHighDisplay"}
            });
        }
    }
}
