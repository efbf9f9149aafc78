// Stand-in for the maker's AssignerLib library: a console meter or graph function tells its bound controls
// which meter slots they show (a meter or graph prepare).
using System.Linq;
using PRIRORA.NetworkTypes;

namespace PRIRORA.AssignerLib
{
    public partial class AssignerFunction
    {
        public void PrepareDisplays(PrepareEventArgs prepare)
        {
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
