/*
 * Adds frequency and gain label displays to the function generator view model and binds them to
 * controls of the same names after the base controls are loaded.
 */
using System.Collections.Generic;
using PRIRORA.Effects.ViewModels.Tools;
using PRIRORA.UIFramework.Assigner;
using PRIRORA.UIFramework.Interfaces;

namespace PRIRORA.LiveTabletBridge.MVVM.PathProcessing.Effects
{
    public class TabletFunctionGeneratorViewModel : FunctionGeneratorViewModel
    {
        #region Constructor
        /// <summary>
        /// The displays are created here so they exist when LoadInScope passes them to the scope.
        /// </summary>
        public TabletFunctionGeneratorViewModel() : base(false)
        {
            FreqDisplay = new LabelDisplayViewModel();
            GainDisplay = new LabelDisplayViewModel();
        }
        #endregion
        #region Properties
        public LabelDisplayViewModel FreqDisplay { get; private set; }
        public LabelDisplayViewModel GainDisplay { get; private set; }
        #endregion
        #region public methods
        /// <summary>
        /// Base controls are loaded first, then the two displays are added by name; each display
        /// must be a distinct instance because the dictionary is keyed by it.
        /// </summary>
        public override void LoadInScope(AssignerScope assignerScope)
        {
            base.LoadInScope(assignerScope);
            // we know that the assignerscope names are all the same, so this is all we have to do!
            assignerScope.BuildAssignerControls(new Dictionary<IBuildsAssignerControl, string>
            {
                {FreqDisplay, @"FreqDisplay"},
                {GainDisplay, @"GainDisplay"}
            });
        }
        #endregion
    }
}
