// Stand-in for the maker's AssignerLib library: an output function that drives and shows input A, or input B while the select function is on.
using PRIRORA.NetworkTypes;

namespace PRIRORA.AssignerLib.Adaptors
{
    public partial class TwoToOneSwitch : AssignerFunction
    {
        readonly AutoEventAssignerControl m_inA;
        readonly AutoEventAssignerControl m_inB;
        readonly AutoEventAssignerControl m_select;

        public TwoToOneSwitch(NetworkFunctionId inA, NetworkFunctionId inB, FunctionId output, NetworkFunctionId select)
            : base(output.Name, output.Regularity, output.Regular, output.Index)
        {
            m_inA = Watch(output, "A", inA);
            m_inB = Watch(output, "B", inB);
            m_select = Watch(output, "Select", select);
        }

        AutoEventAssignerControl Selected => LatchToMomentarySwitch.IsOn(m_select?.LastDisplayedValue) ? m_inB : m_inA;

        AutoEventAssignerControl Watch(FunctionId output, string name, NetworkFunctionId input)
        {
            var control = new AutoEventAssignerControl(output.Name + "." + name, output.Regularity, output.Regular, output.Index);
            control.DisplayChanged += (sender, e) => Show();
            Assigner.TheAssigner.AssignById(control, input, input.Location);
            return control;
        }

        void Show()
        {
            ValueEventArgs value = Selected?.LastDisplayedValue;
            if (value != null)
                SendToDisplays(value);
        }

        protected override void Input(ValueEventArgs value)
        {
            Selected.Send(value);
        }
    }
}
