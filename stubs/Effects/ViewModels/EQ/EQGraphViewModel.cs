// Stand-in for the maker's Effects library: a filter graph control; it takes the filter parameters its console
// function displays, hands them to its graph calculator (if any), then reports the change.
using System;
using PRIRORA.DisplayUtils;
using PRIRORA.NetworkTypes;
using PRIRORA.UIFramework.Assigner;

namespace PRIRORA.Effects.ViewModels.EQ
{
    public partial class EQGraphViewModel : InputViewModel
    {
        readonly FxEqGraphCalc m_calc;
        readonly int m_function;

        public EQGraphViewModel(FxEqGraphCalc calc, int function)
        {
            m_calc = calc;
            m_function = function;
        }

        public event EventHandler EQGraphParamsChanged;

        public FxEqParams EQGraphParams { get; private set; }

        protected override void HandleDisplay(ValueEventArgs e)
        {
            base.HandleDisplay(e);
            if (!(e is FxEqParams parameters))
                return;
            EQGraphParams = parameters;
            m_calc?.Update(m_function, parameters);
            EQGraphParamsChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
