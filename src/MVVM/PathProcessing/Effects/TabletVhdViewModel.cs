/*
 * Bundles the VHD effect's five real-valued controls, their text displays, a clip switch and one
 * overloadable signal meter. The constructor registers the controls as container children but
 * creates the meter separately. LoadInScope binds everything, including the meter under the name
 * "InputMeter", and then sets the meter's display type. UpdateMeterValue copies the meter's
 * current level array into VhdMeterValue, which raises change notification.
 */
using System.Collections.Generic;
using PRIRORA.LiveTabletBridge.MVVM.MeterLevelVms;
using PRIRORA.MeterSlotsLib;
using PRIRORA.UIFramework.Assigner;

namespace PRIRORA.LiveTabletBridge.MVVM.PathProcessing.Effects
{
    public class TabletVhdViewModel : ContainerViewModel, ILoadsInAssignerScope
    {
        public TabletVhdViewModel()
        {
            AddChildren(new UIFramework.ViewModel[]
            {
                Input = new RealAssignerControlViewModel(),
                Effect = new RealAssignerControlViewModel(),
                Curve = new RealAssignerControlViewModel(),
                Order = new RealAssignerControlViewModel(),
                Output = new RealAssignerControlViewModel(),
                InputDisplay = new LabelDisplayViewModel(),
                EffectDisplay = new LabelDisplayViewModel(),
                CurveDisplay = new LabelDisplayViewModel(),
                OrderDisplay = new LabelDisplayViewModel(),
                OutputDisplay = new LabelDisplayViewModel(),
                Clip = new LedSwitchAssignerControlViewModel()
            });

            // Created outside AddChildren, so the meter is not in the container's child list.
            VhdMeter = new TabletOverloadableSignalLevelVm();
        }

        public LedSwitchAssignerControlViewModel Clip { get; private set; }
        public RealAssignerControlViewModel Input { get; private set; }
        public RealAssignerControlViewModel Effect { get; private set; }
        public RealAssignerControlViewModel Curve { get; private set; }
        public RealAssignerControlViewModel Order { get; private set; }
        public RealAssignerControlViewModel Output { get; private set; }
        public LabelDisplayViewModel InputDisplay { get; private set; }
        public LabelDisplayViewModel EffectDisplay { get; private set; }
        public LabelDisplayViewModel CurveDisplay { get; private set; }
        public LabelDisplayViewModel OrderDisplay { get; private set; }
        public LabelDisplayViewModel OutputDisplay { get; private set; }

        public TabletOverloadableSignalLevelVm VhdMeter { get; private set; }

        /// <summary>
        /// Holds the last level array read, and each assignment notifies even when the values are
        /// unchanged.
        /// </summary>
        private double[] m_vhdMeterValue;

        public double[] VhdMeterValue
        {
            get { return m_vhdMeterValue; }
            private set
            {
                m_vhdMeterValue = value;
                OnPropertyChanged(nameof(VhdMeterValue));
            }
        }

        public virtual void LoadInScope(AssignerScope assignerScope)
        {
            // The meter binds to the "InputMeter" control rather than a name matching its
            // property.
            assignerScope.BuildAssignerControls(new Dictionary<IBuildsAssignerControl, string>
            {
                {Input, "Input"},
                {Effect, "Effect"},
                {Curve, "Curve"},
                {Order, "Order"},
                {Output, "Output"},
                {InputDisplay, "InputDisplay"},
                {EffectDisplay, "EffectDisplay"},
                {CurveDisplay, "CurveDisplay"},
                {OrderDisplay, "OrderDisplay"},
                {OutputDisplay, "OutputDisplay"},
                {VhdMeter, "InputMeter"},
                {Clip, "Clip"}
            });

            // The meter uses the average-characteristics display type, set only after its control
            // is built.
            VhdMeter.SetMeterDisplayType(MeterDisplayType.AverageCharacteristicsDisplayType);
        }

        /// <summary>
        /// Each call replaces the array with a fresh reading from the meter.
        /// </summary>
        public void UpdateMeterValue()
        {
            VhdMeterValue = VhdMeter.GetMeterLevelsAsDoubleArray();
        }
    }
}
