// Stand-in for the maker's GraphicsAssignerLib library: makes one select function per bus; a press selects that bus and pages the registered paging functions to it.
using System.Collections.Generic;
using PRIRORA.AssignerLib;
using PRIRORA.NetworkTypes;

namespace PRIRORA.GraphicsAssignerLib
{
    public partial class BusSelectFunction : AssignerFunction
    {
        readonly List<PagingFunction> m_pagingFunctions = new List<PagingFunction>();

        public BusSelectFunction(string name, AssignerRegularity regularity, int regular, int index, string[] displayNames,
            AssignerRegularity[] busRegularities, string perBusSelectFunctionName)
            : base(name, regularity, regular, index)
        {
            foreach (AssignerRegularity busRegularity in busRegularities)
                foreach (int bus in busRegularity.AllRegulars())
                    new PerBusSelectFunction(this, new FunctionId(perBusSelectFunctionName, busRegularity, bus, 0));
        }

        public void RegisterPagingFunction(PagingFunction pagingFunction)
        {
            m_pagingFunctions.Add(pagingFunction);
        }

        void SelectBus(AssignerRegularity busRegularity, int bus)
        {
            SendToDisplays(new RegularityRegularValueEventArgs(busRegularity, bus));
            foreach (PagingFunction paging in m_pagingFunctions)
                paging.ShowRegular(busRegularity, bus);
        }

        sealed class PerBusSelectFunction : AssignerFunction
        {
            readonly BusSelectFunction m_owner;

            public PerBusSelectFunction(BusSelectFunction owner, FunctionId id)
                : base(id, DisplayAs.Led, LedValueEventArgs.Off, InputValidity.Open, OutputValidity.Open, default, default, true)
            {
                m_owner = owner;
            }

            protected override void Input(ValueEventArgs value)
            {
                if (value is SwitchValueEventArgs)
                    m_owner.SelectBus(Regularity, Regular);
            }
        }
    }
}
