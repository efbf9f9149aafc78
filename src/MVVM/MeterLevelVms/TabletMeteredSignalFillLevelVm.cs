/*
 * Converts the dB levels produced by the base meter view model into meter-fill values for the
 * current display type, with range limits switched on by the constructor.
 */
using PRIRORA.DisplayUtils;
using PRIRORA.MeterSlotsLib;
using PRIRORA.NetworkTypes;
namespace PRIRORA.LiveTabletBridge.MVVM.MeterLevelVms {
    public class TabletMeteredSignalFillLevelVm : TabletMeteredSignaldBLevel {

        public TabletMeteredSignalFillLevelVm() {
            m_withRangeLimits = true;
        }


        public override double[] GetMeterLevelsAsDoubleArray() {
            double[] dataarray = base.GetMeterLevelsAsDoubleArray();
            // A null array from the base is returned as is; otherwise each element is overwritten
            // in place.
            if (dataarray != null) {
                for (int i = 0; i < dataarray.Length; i++) {
                    dataarray[i] = MeterTableScale.GetMeterFill(dataarray[i], m_displayType);
                }
            }
            return dataarray;
        }
    }
}
