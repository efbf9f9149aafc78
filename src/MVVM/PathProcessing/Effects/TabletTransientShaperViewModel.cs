/*
 * Groups the transient shaper's tablet controls as children of one container. The three gain-style
 * values load through their own LoadInScope, each with a value name and a display name. Speed,
 * invert, audition and the speed amount label are built from a single name-keyed dictionary.
 * LoadInScope relies on the constructor having created every child it binds.
 */
using System.Collections.Generic;
using PRIRORA.UIFramework.Assigner;

namespace PRIRORA.LiveTabletBridge.MVVM.PathProcessing.Effects
{
    public class TabletTransientShaperViewModel : ContainerViewModel, ILoadsInAssignerScope
    {
        public TabletTransientShaperViewModel()
        {
            // Each assignment inside the array initializer both sets the property and registers
            // that object with the container in one step.
            AddChildren(new UIFramework.ViewModel[]
            {
                InputGain = new DisplayStringAndRealValueViewModel(),
                OutputGain = new DisplayStringAndRealValueViewModel(),
                Amount = new DisplayStringAndRealValueViewModel(),
                Speed = new RealAssignerControlViewModel(),
                Invert = new LedSwitchAssignerControlViewModel(),
                Audition = new LedSwitchAssignerControlViewModel(),
                SpeedAmount = new LabelDisplayViewModel()
            });
        }
        
        public DisplayStringAndRealValueViewModel InputGain { get; private set; }
        public DisplayStringAndRealValueViewModel OutputGain { get; private set; }
        public DisplayStringAndRealValueViewModel Amount { get; private set; }
        public RealAssignerControlViewModel Speed { get; private set; }
        public LedSwitchAssignerControlViewModel Invert { get; private set; }
        public LedSwitchAssignerControlViewModel Audition { get; private set; }
        public LabelDisplayViewModel SpeedAmount { get; private set; }

        public void LoadInScope(AssignerScope assignerScope)
        {
            // The second argument names the value control and the third names its text display.
            InputGain.LoadInScope(assignerScope, "Gain", "GainDisplay");
            OutputGain.LoadInScope(assignerScope, "OutGain", "OutGainDisplay");
            Amount.LoadInScope(assignerScope, "Amount", "AmountDisplay");

            // These strings are the assigner control names looked up in the scope, and here they
            // differ from the property names.
            assignerScope.BuildAssignerControls(new Dictionary<IBuildsAssignerControl, string>
            {
                {Speed, "Speed"},
                {Invert, "Invert"},
                {Audition, "Audition"},
                {SpeedAmount, "SpeedAmount"}
            });
        }
    }
}
