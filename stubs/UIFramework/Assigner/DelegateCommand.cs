// Stand-in for the maker's UIFramework library: a command that runs a delegate.
using System;
using System.Windows.Input;

namespace PRIRORA.UIFramework.Assigner
{
    public partial class DelegateCommand : ICommand
    {
        readonly Action<object> m_execute;

        public DelegateCommand(Action<object> execute) { m_execute = execute; }

        public event EventHandler CanExecuteChanged { add { } remove { } }

        public bool CanExecute(object parameter) => true;

        public void Execute(object parameter) => m_execute(parameter);
    }
}
