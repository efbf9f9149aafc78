// Stand-in for the maker's AssignerLib library: a console function; it keeps its last displayed value and shows it on every bound control.
using System.Collections.Generic;
using PRIRORA.NetworkTypes;

namespace PRIRORA.AssignerLib
{
    public partial class AssignerFunction
    {
        public AssignerFunction(string name, AssignerRegularity regularity, int regular = 0, int index = 0,
            DisplayAs displayAs = default, ValueEventArgs initialValue = null, InputValidity inputValidity = default,
            OutputValidity outputValidity = default, DisplayUnits displayUnits = default, LedColourType baseColour = default,
            bool isLocal = false)
            : this(new FunctionId(name, regularity, regular, index), displayAs, initialValue, inputValidity, outputValidity, displayUnits, baseColour, isLocal)
        {
        }

        public AssignerFunction(FunctionId id, DisplayAs displayAs, ValueEventArgs initialValue, InputValidity inputValidity,
            OutputValidity outputValidity, DisplayUnits displayUnits, LedColourType baseColour, bool isLocal)
        {
            Id = id;
            LastDisplayedValue = initialValue;
            InputValidity = inputValidity;
            m_displayUnits = displayUnits;
            Assigner.TheAssigner.Register(this);
        }

        public FunctionId Id { get; }
        public string Name => Id.Name;
        public AssignerRegularity Regularity => Id.Regularity;
        public int Regular => Id.Regular;
        public int Index => Id.Index;
        public ValueEventArgs LastDisplayedValue { get; private set; }
        public InputValidity InputValidity { get; private set; }
        DisplayUnits m_displayUnits;

        // Changing the units prepares every bound control again.
        public DisplayUnits DisplayUnits
        {
            get { return m_displayUnits; }
            set
            {
                m_displayUnits = value;
                PrepareDisplays(new RealPrepareEventArgs(value));
            }
        }

        public IList<string> Legends { get; } = new List<string>();

        public void SendToDisplays(ValueEventArgs value)
        {
            LastDisplayedValue = value;
            Assigner.TheAssigner.SendToDisplays(this, value);
        }

        // A value from a control (or a test playing one) arrives here, unless the function is closed.
        public void ReceiveInput(ValueEventArgs value)
        {
            if (InputValidity != InputValidity.Closed)
                Input(value);
        }

        // A plain function holds the value it is given and shows it.
        protected virtual void Input(ValueEventArgs value)
        {
            SendToDisplays(value);
        }

        protected void AddLegends(params string[] legends)
        {
            foreach (string legend in legends)
                Legends.Add(legend);
        }

        protected void SetInputValidity(InputValidity validity, bool force)
        {
            InputValidity = validity;
        }
    }
}
