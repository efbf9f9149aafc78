// Stand-in for the maker's ProjectLib library: what a program's project client is and loads.
using System.Collections.Generic;
using PRIRORA.NetworkTypes;

namespace PRIRORA.ProjectLib
{
    public abstract partial class ClientInit
    {
        protected ClientInit(ComponentType componentType, ClientLocation location)
        {
        }

        public virtual List<string> LoadOrderList => new List<string>();

        public virtual void DoLateInitTasks(Client client)
        {
        }
    }
}
