/*
 * Holds the controls for one stem: route-in switch, name, format, function type, value and value
 * display. LoadInScope binds them under a "StemDetail." extension of the caller's scope, with the
 * scope index set to this stem's Number. The two action methods act on the bound controls as if a
 * user had pressed or set them.
 */
using System.Collections.Generic;
using PRIRORA.AssignerNetworked;
using PRIRORA.UIFramework;
using PRIRORA.UIFramework.Assigner;

namespace PRIRORA.LiveTabletBridge.MVVM.PathProcessing.Stem
{
    public class StemDetailsVm : ContainerViewModel, ILoadsInAssignerScope
    {
        public StemDetailsVm()
        {
            AddChildren(
                RouteIn = new LedSwitchAssignerControlViewModel(),
                Name = new LabelDisplayViewModel(),
                Format = new LedAssignerControlViewModel(),
                FuncType = new LabelDisplayViewModel(),
                Value = new EffectiveRealAssignerControlViewModel(),
                ValueDisplay = new LabelDisplayViewModel()
            );
        }

        public LedSwitchAssignerControlViewModel RouteIn { get; private set; }
        public LabelDisplayViewModel Name { get; private set; }
        public LedAssignerControlViewModel Format { get; private set; }
        public LabelDisplayViewModel FuncType { get; private set; }
        public EffectiveRealAssignerControlViewModel Value { get; private set; }
        public LabelDisplayViewModel ValueDisplay { get; private set; }

        /// <summary>
        /// StemVm numbers its stems from 1; the default 0 is what the scope index gets if no number
        /// was assigned.
        /// </summary>
        public int Number { get; set; } = 0;

        public void LoadInScope(AssignerScope assignerScope)
        {
            // The extended scope is disposed after binding, so changing Index here does not touch
            // the caller's scope.
            using (AssignerScope stemDetailScope = assignerScope.Extend("StemDetail."))
            {
                // The index is what separates one stem's controls from another's under the same
                // names.
                stemDetailScope.Index = Number;

                stemDetailScope.BuildAssignerControls(new Dictionary<IBuildsAssignerControl, string>
                {
                    { RouteIn, "RouteIn" },
                    { Name, "Name" },
                    { Format, "Format" },
                    { FuncType, "FuncType" },
                    { Value, "Value" },
                    { ValueDisplay, "ValueDisplay" }
                });
            }
        }

        public void ToggleRouteIn()
        {
            // Runs the same command a press on the control would, so the toggle takes place
            // through the bound assigner control.
            RouteIn.ActualPressCommand.Execute(null);
        }

        /// <summary>
        /// Value is cast to its real-valued base type to reach the input command, which is then
        /// given a value of 0.0.
        /// </summary>
        public void Reset()
        {
            ((RealAssignerControlViewModel)Value).Value.SetInputValueCommand.Execute(0.0);
        }
    }
}
