// Stand-in for the maker's Effects library: a list of reals a console function displays (e.g. the analyser slot frequencies).
using System.Collections.Generic;
using PRIRORA.NetworkTypes;

namespace PRIRORA.Effects.ViewModels.Tools
{
    public partial class RealListValueEventArgs : ValueEventArgs
    {
        public RealListValueEventArgs(IList<double> values)
        {
            Values = values;
        }

        public IList<double> Values { get; }
    }
}
