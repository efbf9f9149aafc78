// Stand-in for the maker's UIFramework library: the value part of a real control; setting it sends to the function.
using System;
using System.Windows.Input;

namespace PRIRORA.UIFramework.Assigner
{
    public partial class RealValueViewModel : ViewModel
    {
        readonly Action<double> m_send;
        double m_value;

        public RealValueViewModel(Action<double> send)
        {
            m_send = send;
            SetInputValueCommand = new DelegateCommand(v => InputValue = Convert.ToDouble(v));
        }

        public event EventHandler ValueChanged;

        public ICommand SetInputValueCommand { get; }

        // The displayed value; setting it sends the value to the function.
        public double Value
        {
            get { return m_value; }
            set { m_send(value); }
        }

        public double InputValue
        {
            get { return m_value; }
            set { m_send(value); }
        }

        internal void Display(double value)
        {
            if (m_value == value)
                return;
            m_value = value;
            OnPropertyChanged(nameof(Value));
            OnPropertyChanged(nameof(InputValue));
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
