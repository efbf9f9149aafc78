// Stand-in for the maker's MeterDataReceiverLib library: the console's meter feed (tests set meter values directly).
namespace PRIRORA.MeterDataReceiverLib
{
    public partial class MeterDataReceiver
    {
        public void Init(MeterDataChannel channel)
        {
        }
    }
}
