// Stand-in for the maker's DisplayUtils library: one EQ section's graph; new parameters go to its calculator before EQGraphParamsChanged.
using System;

namespace PRIRORA.DisplayUtils
{
    public partial class EQGraphViewModel
    {
        readonly int m_function;

        public EQGraphViewModel(EQMultiGraphCalc calc = null, int function = 0)
        {
            GraphCalc = calc;
            m_function = function;
        }

        public EQMultiGraphCalc GraphCalc { get; }

        public EQGraphParams EQGraphParams { get; private set; } = new EQGraphParams();

        public event EventHandler EQGraphParamsChanged;

        public void SetParams(EQGraphParams graphParams)
        {
            EQGraphParams = graphParams;
            GraphCalc?.Update(m_function, graphParams);
            EQGraphParamsChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
