// Stand-in for the maker's ProjectLib library: the project client, which reports command mode changes.
using System;

namespace PRIRORA.ProjectLib
{
    public partial class Client
    {
        public event EventHandler CommandModeChanged;
    }
}
