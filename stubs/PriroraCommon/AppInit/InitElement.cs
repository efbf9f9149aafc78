// Stand-in for the maker's PriroraCommon library: one named step of the init sequence.
using System;

namespace PRIRORA.PriroraCommon.AppInit
{
    public partial class InitElement
    {
        readonly Action<InitParameters> m_action;

        public InitElement(string name, Action<InitParameters> action)
        {
            Name = name;
            m_action = action;
        }

        public string Name { get; }

        internal void Run(InitParameters parameters) => m_action(parameters);
    }
}
