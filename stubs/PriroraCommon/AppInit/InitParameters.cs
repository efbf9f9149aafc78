// Stand-in for the maker's PriroraCommon library: the named settings of the init sequence.
using System.Collections.Generic;

namespace PRIRORA.PriroraCommon.AppInit
{
    public partial class InitParameters
    {
        readonly Dictionary<string, object> m_parameters = new Dictionary<string, object>();

        public void AddParameter<T>(string name, T value)
        {
            m_parameters[name] = value;
        }
    }
}
