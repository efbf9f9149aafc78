// Stand-in for the maker's MeterSlotsLib library: one meter slot of the console's meter feed.
namespace PRIRORA.MeterSlotsLib
{
    public partial class MeterEntry
    {
        public MeterEntry(int meterNum, int meterType = 0)
        {
            MeterNum = meterNum;
            MeterType = meterType;
        }

        public int MeterNum { get; set; }

        public int MeterType { get; set; }
    }
}
