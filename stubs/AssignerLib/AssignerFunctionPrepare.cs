// Stand-in for the maker's AssignerLib library: a console meter or graph function tells its bound controls
// which meter slots they show (a meter or graph prepare); it keeps its last prepare for controls bound later.
using System.Linq;
using PRIRORA.NetworkTypes;

namespace PRIRORA.AssignerLib
{
    public partial class AssignerFunction
    {
        internal PrepareEventArgs LastPrepare { get; private set; }

        public void PrepareDisplays(PrepareEventArgs prepare)
        {
            LastPrepare = prepare;
            Assigner.TheAssigner.Prepare(this, prepare);
        }
    }

    public partial class Assigner
    {
        internal void Prepare(AssignerFunction function, PrepareEventArgs prepare)
        {
            if (m_boundControls.TryGetValue(function.Id, out var controls))
                foreach (AssignerControl control in controls.ToList())
                    control.Prepare(prepare);
        }
    }
}
