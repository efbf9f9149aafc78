// Stand-in for the maker's MeterSlotsLib library: the console's meter ballistics settings.
namespace PRIRORA.MeterSlotsLib
{
    public partial class MeterSettings
    {
        public static int MeterUpdateMs = 50;

        public double AttackDelta { get; set; } = 1.0;

        public double ReleaseDelta { get; set; } = 0.05;

        public int OverloadHoldDuration { get; set; } = 3;
    }
}
