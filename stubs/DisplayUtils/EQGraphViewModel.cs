// Stand-in for the maker's DisplayUtils library: one EQ section's graph; new parameters go to its calculator before EQGraphParamsChanged.
using System;

namespace PRIRORA.DisplayUtils
{
    public partial class EQGraphViewModel
    {
        readonly EQMultiGraphCalc m_calc;
        readonly int m_function;

        public EQGraphViewModel(EQMultiGraphCalc calc = null, int function = 0)
        {
            m_calc = calc;
            m_function = function;
        }

        public EQGraphParams EQGraphParams { get; private set; } = new EQGraphParams();

        public event EventHandler EQGraphParamsChanged;

        public void SetParams(EQGraphParams graphParams)
        {
            EQGraphParams = graphParams;
            m_calc?.Update(m_function, graphParams);
            EQGraphParamsChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
