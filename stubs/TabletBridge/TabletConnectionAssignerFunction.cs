// Stand-in for the maker's TabletBridge library: a console function carrying tablet connection data; its input goes to a handler.
using System;
using PRIRORA.AssignerLib;
using PRIRORA.NetworkTypes;
using PRIRORA.NetworkTypes.TabletBridge;

namespace PRIRORA.TabletBridge
{
    public partial class TabletConnectionAssignerFunction : AssignerFunction
    {
        readonly Action<TabletDataValueEventArgs> m_onInput;

        public TabletConnectionAssignerFunction(string name, AssignerRegularity regularity, int regular, int index, Action<TabletDataValueEventArgs> onInput)
            : base(name, regularity, regular, index)
        {
            m_onInput = onInput;
        }

        protected override void Input(ValueEventArgs value)
        {
            if (value is TabletDataValueEventArgs data)
                m_onInput(data);
        }
    }
}
