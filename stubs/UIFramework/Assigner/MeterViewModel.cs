// Stand-in for the maker's UIFramework library: base of the meter view models; its meter bars
// come from the meter control's prepare (or are set by the meter feed), and each change calls
// OnSingleMeterBarsChanged.
using System.Collections.Generic;
using System.Linq;
using PRIRORA.DisplayUtils.MeterFormatConverter;
using PRIRORA.MeterSlotsLib;
using PRIRORA.NetworkTypes;

namespace PRIRORA.UIFramework.Assigner
{
    public partial class MeterViewModel : AssignerControlViewModel
    {
        IList<SingleMeterBarInfo> m_singleMeterBars;

        public int MaxDisplayBars { get; set; } = 1;

        public IList<SingleMeterBarInfo> SingleMeterBars
        {
            get { return m_singleMeterBars; }
            set
            {
                m_singleMeterBars = value;
                OnSingleMeterBarsChanged();
                OnPropertyChanged(nameof(SingleMeterBars));
            }
        }

        protected virtual void OnSingleMeterBarsChanged()
        {
        }

        // No prepare (no function) leaves no bars; any other prepare (a function that has prepared
        // nothing) leaves a meter that showed slots with none.
        protected override void HandlePrepare(PrepareEventArgs e)
        {
            if (e is MeterPrepareEventArgs meters)
                SingleMeterBars = meters.SourceInfoList.Select(s => new SingleMeterBarInfo(s.MeterEntry)).ToList();
            else if (e == null)
                SingleMeterBars = null;
            else if (SingleMeterBars != null)
                SingleMeterBars = new List<SingleMeterBarInfo>();
        }
    }
}
