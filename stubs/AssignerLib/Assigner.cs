// Stand-in for the maker's AssignerLib library: the in-process assigner, a registry of functions and controls and the bindings between them.
using System.Collections.Generic;
using System.Linq;
using PRIRORA.NetworkTypes;

namespace PRIRORA.AssignerLib
{
    public partial class Assigner
    {
        static Assigner s_theAssigner;

        readonly Dictionary<FunctionId, AssignerFunction> m_functions = new Dictionary<FunctionId, AssignerFunction>();
        readonly Dictionary<FunctionId, List<AssignerControl>> m_boundControls = new Dictionary<FunctionId, List<AssignerControl>>();
        readonly Dictionary<ControlId, AssignerControl> m_controls = new Dictionary<ControlId, AssignerControl>();
        readonly Dictionary<ControlId, FunctionId> m_idBindings = new Dictionary<ControlId, FunctionId>();
        readonly Dictionary<(string, int, int), List<ControlId>> m_controlSlots = new Dictionary<(string, int, int), List<ControlId>>();
        readonly Dictionary<(string, int, int), List<ControlId>> m_bindingSlots = new Dictionary<(string, int, int), List<ControlId>>();

        public Assigner()
        {
            if (s_theAssigner == null)
                s_theAssigner = this;
        }

        public static Assigner TheAssigner => s_theAssigner ?? new Assigner();

        // The function under this id; one that nothing created is made here as a plain value holder.
        public AssignerFunction GetFunction(FunctionId id)
        {
            return FindFunction(id) ?? new AssignerFunction(id.Name, id.Regularity, id.Regular, id.Index);
        }

        public AssignerFunction FindFunction(FunctionId id)
        {
            m_functions.TryGetValue(id, out AssignerFunction function);
            return function;
        }

        // The control under this id, or else the only control with its name, regular and index.
        public AssignerControl FindControl(ControlId id)
        {
            if (m_controls.TryGetValue(id, out AssignerControl control))
                return control;
            ControlId only = Only(m_controlSlots, id);
            return only == null ? null : m_controls[only];
        }

        public void AssignByName(AssignerControl control, string functionName, AssignerRegularity regularity, int regular = 0, int index = 0, AssignerFunctionLocation location = default)
        {
            Bind(control, new FunctionId(functionName, regularity, regular, index));
        }

        public void AssignById(AssignerControl control, FunctionId functionId, AssignerFunctionLocation location)
        {
            Bind(control, functionId);
        }

        public void AssignById(ControlId controlId, AssignerControlLocation controlLocation, FunctionId functionId, AssignerFunctionLocation functionLocation)
        {
            AssignById(controlId, functionId);
        }

        // Binds the control under this id (now or when it is made) to the function, made on demand; null
        // unbinds, and the control has no prepare and shows an empty value.
        public void AssignById(ControlId controlId, FunctionId functionId)
        {
            AssignerControl control = FindControl(controlId);
            if (functionId == null)
            {
                m_idBindings.Remove(controlId);
                if (control?.BoundFunctionId != null)
                {
                    Unbind(control);
                    control.Prepare(null);
                    control.Display(ValueEventArgs.NoValue);
                }
                return;
            }
            if (!m_idBindings.ContainsKey(controlId))
                AddToSlot(m_bindingSlots, controlId);
            m_idBindings[controlId] = functionId;
            GetFunction(functionId);
            if (control != null)
                Bind(control, functionId);
        }

        internal void Register(AssignerFunction function)
        {
            m_functions[function.Id] = function;
            if (m_boundControls.TryGetValue(function.Id, out var controls) && function.LastDisplayedValue != null)
                foreach (AssignerControl control in controls.ToList())
                    control.Display(function.LastDisplayedValue);
        }

        internal void Register(AssignerControl control)
        {
            if (!m_controls.ContainsKey(control.Id))
                AddToSlot(m_controlSlots, control.Id);
            m_controls[control.Id] = control;
            if (!m_idBindings.TryGetValue(control.Id, out FunctionId functionId))
            {
                ControlId only = Only(m_bindingSlots, control.Id);
                if (only != null)
                    functionId = m_idBindings[only];
            }
            if (functionId != null)
                Bind(control, functionId);
        }

        internal void SendToDisplays(AssignerFunction function, ValueEventArgs value)
        {
            if (m_functions.TryGetValue(function.Id, out var registered) && registered != function)
                return;
            if (m_boundControls.TryGetValue(function.Id, out var controls))
                foreach (AssignerControl control in controls.ToList())
                    control.Display(value);
        }

        internal void Send(AssignerControl control, ValueEventArgs value)
        {
            if (control.BoundFunctionId != null)
                GetFunction(control.BoundFunctionId).ReceiveInput(value);
        }

        void Bind(AssignerControl control, FunctionId functionId)
        {
            if (functionId.Equals(control.BoundFunctionId))
                return;
            Unbind(control);
            control.BoundFunctionId = functionId;
            if (!m_boundControls.TryGetValue(functionId, out var controls))
                m_boundControls[functionId] = controls = new List<AssignerControl>();
            controls.Add(control);
            AssignerFunction function = FindFunction(functionId);
            control.Prepare(function?.LastPrepare ?? new RealPrepareEventArgs(function?.DisplayUnits ?? default));
            if (control.BoundFunctionId == functionId)
                control.Display(function?.LastDisplayedValue ?? ValueEventArgs.NoValue);
        }

        void Unbind(AssignerControl control)
        {
            if (control?.BoundFunctionId == null)
                return;
            m_boundControls[control.BoundFunctionId].Remove(control);
            control.BoundFunctionId = null;
        }

        static void AddToSlot(Dictionary<(string, int, int), List<ControlId>> slots, ControlId id)
        {
            var key = (id.Name, id.Regular, id.Index);
            if (!slots.TryGetValue(key, out var ids))
                slots[key] = ids = new List<ControlId>();
            ids.Add(id);
        }

        static ControlId Only(Dictionary<(string, int, int), List<ControlId>> slots, ControlId id)
        {
            return slots.TryGetValue((id.Name, id.Regular, id.Index), out var ids) && ids.Count == 1 ? ids[0] : null;
        }
    }
}
