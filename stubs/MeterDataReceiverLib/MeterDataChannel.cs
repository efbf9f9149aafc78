// Stand-in for the maker's MeterDataReceiverLib library: the console's meter data channels.
namespace PRIRORA.MeterDataReceiverLib
{
    public enum MeterDataChannel
    {
        Channel6 = 6,
    }
}
