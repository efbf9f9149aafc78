// Stand-in for the maker's Effects library: sends a measured delay to the console as the reference delay.
using System;
using System.Windows.Input;
using PRIRORA.UIFramework.Assigner;

namespace PRIRORA.Effects.ViewModels.Tools.TransferFunctionAnalyser
{
    public partial class RefDelayCommand : ICommand
    {
        readonly InputViewModel m_refDelay;

        public RefDelayCommand(InputViewModel refDelay)
        {
            m_refDelay = refDelay;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter) => parameter is double d && !double.IsNaN(d);

        public void Execute(object parameter)
        {
            m_refDelay.OutputValue = (double)parameter;
        }
    }
}
