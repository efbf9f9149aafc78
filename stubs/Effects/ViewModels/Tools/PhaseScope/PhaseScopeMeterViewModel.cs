// Stand-in for the maker's Effects library: the phase scope's signal meter, one meter slot per source, as its console function prepares it.
using System.Collections.Generic;
using PRIRORA.MeterSlotsLib;
using PRIRORA.NetworkTypes;
using PRIRORA.UIFramework.Assigner;

namespace PRIRORA.Effects.ViewModels.Tools.PhaseScope
{
    public partial class PhaseScopeMeterViewModel : AssignerControlViewModel
    {
        public List<MeterPrepareEventArgs.SourceInfo> SourceInfoList { get; private set; }

        protected override void HandlePrepare(PrepareEventArgs e)
        {
            if (e is MeterPrepareEventArgs meters)
                SourceInfoList = meters.SourceInfoList;
        }
    }
}
