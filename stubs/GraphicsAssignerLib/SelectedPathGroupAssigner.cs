// Stand-in for the maker's GraphicsAssignerLib library: assigns a control group to the function group of the selected path, and makes the step functions.
using PRIRORA.AssignerGroups;
using PRIRORA.AssignerLib;
using PRIRORA.NetworkTypes;
using PRIRORA.UtilsLib;

namespace PRIRORA.GraphicsAssignerLib
{
    public partial class SelectedPathGroupAssigner
    {
        protected AssignerControl m_selectedRegularityRegularControl;
        readonly ControlGroupId m_controlGroupId;
        readonly string m_functionGroupName;
        readonly string m_layerName;

        public SelectedPathGroupAssigner(string controlGroupName, AssignerRegularity controlGroupRegularity, int controlGroupRegular,
            string functionGroupName, string layerName, NetworkFunctionId selectedPath, FunctionId decrementId = null, FunctionId incrementId = null)
        {
            m_controlGroupId = new ControlGroupId(controlGroupName, controlGroupRegularity, controlGroupRegular, 0);
            m_functionGroupName = functionGroupName;
            m_layerName = layerName;
            new StepFunction(this, decrementId ?? new FunctionId(controlGroupName + ".DecrementSelectedPath", AssignerRegularity.Global, 0, 0), -1);
            new StepFunction(this, incrementId ?? new FunctionId(controlGroupName + ".IncrementSelectedPath", AssignerRegularity.Global, 0, 0), 1);
            var control = new AutoEventAssignerControl(controlGroupName + ".SelectedPath", controlGroupRegularity, controlGroupRegular, 0);
            control.DisplayChanged += (sender, e) => OnSelectedPathChanged(e as RegularityRegularValueEventArgs);
            m_selectedRegularityRegularControl = control;
            Assigner.TheAssigner.AssignById(control, selectedPath, selectedPath.Location);
        }

        void OnSelectedPathChanged(RegularityRegularValueEventArgs path)
        {
            if (path == null)
                return;
            var functionGroupId = new FunctionGroupId(m_functionGroupName, path.Regularity, path.Regular, 0);
            if (GroupManager.Instance.FindFunctionGroup(functionGroupId) != null)
                Singleton<GroupManager>.Instance.Assign(m_controlGroupId, functionGroupId);
            else
                Singleton<GroupManager>.Instance.AssignNoFunctions(m_controlGroupId);
        }

        // Selects the path before or after the selected one in the layer.
        void Step(int step)
        {
            var current = m_selectedRegularityRegularControl.LastDisplayedValue as RegularityRegularValueEventArgs;
            var layer = Singleton<LayerManager>.Instance.GetLayer(m_layerName) as AssignerLayer;
            if (current == null || layer == null)
                return;
            int position = layer.IndexOfRegular(0, current.Regular, current.Regularity) + step;
            if (position < 0 || position >= layer.GetNumberOfRegulars())
                return;
            layer.GetRegular(position, out int regular, out AssignerRegularity regularity);
            m_selectedRegularityRegularControl.Send(new RegularityRegularValueEventArgs(regularity, regular));
        }

        sealed class StepFunction : AssignerFunction
        {
            readonly SelectedPathGroupAssigner m_owner;
            readonly int m_step;

            public StepFunction(SelectedPathGroupAssigner owner, FunctionId id, int step)
                : base(id, DisplayAs.Led, LedValueEventArgs.Off, InputValidity.Open, OutputValidity.Open, default, default, true)
            {
                m_owner = owner;
                m_step = step;
            }

            protected override void Input(ValueEventArgs value)
            {
                if (value is SwitchValueEventArgs s && s.SwitchValue != SwitchEventType.Released)
                    m_owner.Step(m_step);
            }
        }
    }
}
