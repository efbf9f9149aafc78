// Stand-in for the maker's MeterSlotsLib library: the meter scales the console displays.
namespace PRIRORA.MeterSlotsLib
{
    public enum MeterDisplayType
    {
        FaderMeter,
        TrimMeter,
        ReturnMeter,
        GainGrLowToHigh,
        CompressionMeter19dBBipolar,
        Attenuation30DbDownwardBarGraphType,
        SingleChannelGainReductionSignalMonitor,
        AutomixBandFill,
        MultiBandDynamics,
        SplMeter,
        SubSynthMeterType,
        AverageCharacteristicsDisplayType
    }
}
