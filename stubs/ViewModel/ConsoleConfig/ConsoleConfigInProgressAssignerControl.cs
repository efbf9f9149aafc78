// Stand-in for the maker's ViewModel library: a control that reports, from its function's bool display, whether the console is being reconfigured.
using System;
using PRIRORA.AssignerLib;
using PRIRORA.NetworkTypes;

namespace PRIRORA.ViewModel.ConsoleConfig
{
    public partial class ConsoleConfigInProgressAssignerControl : AssignerControl
    {
        public ConsoleConfigInProgressAssignerControl(string prefix)
            : base(prefix + "ConsoleConfigInProgress", AssignerRegularity.Global)
        {
        }

        public event EventHandler<ConsoleConfigInProgressEventArgs> ConsoleConfigStatusChanged;

        protected override void OnDisplayChanged(ValueEventArgs value)
        {
            base.OnDisplayChanged(value);
            if (value is BoolValueEventArgs b)
                ConsoleConfigStatusChanged?.Invoke(this, new ConsoleConfigInProgressEventArgs(b.BoolValue));
        }

        public partial class ConsoleConfigInProgressEventArgs : EventArgs
        {
            public ConsoleConfigInProgressEventArgs(bool inProgress) { InProgress = inProgress; }
            public bool InProgress { get; }
        }
    }
}
