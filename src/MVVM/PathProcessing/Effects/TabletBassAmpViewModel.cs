/*
 * Extends the bass amp effect view model for the tablet with label displays for treble, mid, bass,
 * blend, presence, drive and post gain. The base is constructed with false, and its LoadInScope
 * runs before this class binds each label to an id that matches the label's property name.
 */
using System.Collections.Generic;
using PRIRORA.Effects.ViewModels.Other;
using PRIRORA.UIFramework.Assigner;

namespace PRIRORA.LiveTabletBridge.MVVM.PathProcessing.Effects
{
    public class TabletBassAmpViewModel : BassAmpViewModel
    {
        /// <summary>
        /// The labels are only created here; they are bound to the scope later, in LoadInScope.
        /// </summary>
        public TabletBassAmpViewModel() : base(false)
        {
            TrebleDisplay = new LabelDisplayViewModel();
            MidDisplay = new LabelDisplayViewModel();
            BassDisplay = new LabelDisplayViewModel();
            BlendDisplay = new LabelDisplayViewModel();
            PresenceDisplay = new LabelDisplayViewModel();
            DriveDisplay = new LabelDisplayViewModel();
            PresenceDisplay = new LabelDisplayViewModel();
            PostGainDisplay = new LabelDisplayViewModel();
        }

        public LabelDisplayViewModel TrebleDisplay { get; private set; }

        public LabelDisplayViewModel MidDisplay { get; private set; }

        public LabelDisplayViewModel BassDisplay { get; private set; }

        public LabelDisplayViewModel BlendDisplay { get; private set; }

        public LabelDisplayViewModel PresenceDisplay { get; private set; }

        public LabelDisplayViewModel DriveDisplay { get; private set; }

        public LabelDisplayViewModel PostGainDisplay { get; private set; }

        /// <summary>
        /// The base effect's controls are bound first, and the seven tablet labels are then added
        /// to the same scope.
        /// </summary>
        public override void LoadInScope(AssignerScope assignerScope)
        {
            base.LoadInScope(assignerScope);

            assignerScope.BuildAssignerControls(new Dictionary<IBuildsAssignerControl, string>
            {
                {TrebleDisplay, "TrebleDisplay"},
                {MidDisplay, "MidDisplay"},
                {BassDisplay, "BassDisplay"},
                {BlendDisplay, "BlendDisplay"},
                {PresenceDisplay, "PresenceDisplay"},
                {DriveDisplay, "DriveDisplay"},
                {PostGainDisplay, "PostGainDisplay"},
            });
        }
    }
}
