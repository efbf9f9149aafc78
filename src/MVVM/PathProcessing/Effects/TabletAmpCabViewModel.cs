/*
 * Groups eight numeric amp-and-cabinet parameters as child view models and, when loaded into an
 * assigner scope, binds each one to a bar control and a display control. The constructor creates
 * and registers the children, and LoadInScope connects them, so the children exist before any
 * control is attached.
 */
using PRIRORA.Effects.ViewModels.Distortion;
using PRIRORA.UIFramework.Assigner;
using PRIRORA.UIFramework.SmallScreen;
using PRIRORA.UIFramework.ViewModels.Common;
using PRIRORA.UIFramework.ViewModels.Generic;

namespace PRIRORA.LiveTabletBridge.MVVM.PathProcessing.Effects
{
    public class TabletAmpCabViewModel : ContainerViewModel, ILoadsInAssignerScope
    {
        #region Constructor
        public TabletAmpCabViewModel()
        {
            // Each assignment sets the property and passes the same new instance to AddChildren,
            // so the registered children and the exposed properties are the same eight objects.
            AddChildren(PreGain = new DisplayStringAndRealValueViewModel(),
                        Buzz = new DisplayStringAndRealValueViewModel(),
                        Punch = new DisplayStringAndRealValueViewModel(),
                        Crunch = new DisplayStringAndRealValueViewModel(),
                        Drive = new DisplayStringAndRealValueViewModel(),
                        Low = new DisplayStringAndRealValueViewModel(),
                        High = new DisplayStringAndRealValueViewModel(),
                        PostGain = new DisplayStringAndRealValueViewModel());
        }
        #endregion

        #region Properties
        public DisplayStringAndRealValueViewModel PreGain { get; private set; }
        public DisplayStringAndRealValueViewModel Buzz { get; private set; }
        public DisplayStringAndRealValueViewModel Punch { get; private set; }
        public DisplayStringAndRealValueViewModel Crunch { get; private set; }
        public DisplayStringAndRealValueViewModel Drive { get; private set; }
        public DisplayStringAndRealValueViewModel Low { get; private set; }
        public DisplayStringAndRealValueViewModel High { get; private set; }
        public DisplayStringAndRealValueViewModel PostGain { get; private set; }
        #endregion

        #region Public Methods
        /// <summary>
        /// We know the bar and display controls all have a regular namespace structure
        /// </summary>
        public void LoadInScope(AssignerScope assignerScope)
        {
            // Each child takes two control names, the bar name first and the display name second.
            // These strings must match the names in the scope exactly, and renaming a property
            // does not change them.
            PreGain.LoadInScope(assignerScope, @"PreGainBar", @"PreGainDisplay");
            Buzz.LoadInScope(assignerScope, @"BuzzBar", @"BuzzDisplay");
            Punch.LoadInScope(assignerScope, @"PunchBar", @"PunchDisplay");
            Crunch.LoadInScope(assignerScope, @"CrunchBar", @"CrunchDisplay");
            Drive.LoadInScope(assignerScope, @"DriveBar", @"DriveDisplay");
            Low.LoadInScope(assignerScope, @"LowBar", @"LowDisplay");
            High.LoadInScope(assignerScope, @"HighBar", @"HighDisplay");
            PostGain.LoadInScope(assignerScope, @"PostGainBar", @"PostGainDisplay");
        }
        #endregion
    }
}
