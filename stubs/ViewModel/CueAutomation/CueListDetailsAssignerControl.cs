// Stand-in for the maker's ViewModel library: a control showing the cue list's current cue.
using System;
using PRIRORA.AssignerLib;
using PRIRORA.NetworkTypes;

namespace PRIRORA.ViewModel.CueAutomation
{
    public partial class CueListDetailsAssignerControl : AssignerControl
    {
        public CueListDetailsAssignerControl(string name, AssignerRegularity regularity, int regular, int index)
            : base(name, regularity, regular, index)
        {
        }

        public event EventHandler CurrentCueChanged;

        public CueDetailsValueEventArgs CurrentCue { get; private set; }

        protected override void OnDisplayChanged(ValueEventArgs value)
        {
            base.OnDisplayChanged(value);
            CurrentCue = value as CueDetailsValueEventArgs;
            CurrentCueChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
