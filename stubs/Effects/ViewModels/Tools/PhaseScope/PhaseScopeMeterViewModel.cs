// Stand-in for the maker's Effects library: the phase scope's channel meter, one meter slot per source (set when its meters are prepared).
using System.Collections.Generic;
using PRIRORA.MeterSlotsLib;

namespace PRIRORA.Effects.ViewModels.Tools.PhaseScope
{
    public partial class PhaseScopeMeterViewModel
    {
        public List<MeterPrepareEventArgs.SourceInfo> SourceInfoList { get; set; }
    }
}
