// Stand-in for the maker's MeterSlotsLib library: the format a meter slot reports in.
namespace PRIRORA.MeterSlotsLib
{
    public enum SignalFormat
    {
        Ppm,
        Ppm2Gear,
        DAW_CONTROL_SIGNAL
    }
}
