// Stand-in for the maker's DisplayUtils library: the parameters of one effects-rack EQ filter, as a console function displays them.
using PRIRORA.NetworkTypes;

namespace PRIRORA.DisplayUtils
{
    public enum FxEqFilterType
    {
        Bell,
        LowShelf,
        HighShelf,
        HighPass,
        LowPass
    }

    public partial class FxEqParams : ValueEventArgs
    {
        public FxEqParams(FxEqFilterType type, double frequency, double gainDb = 0, double q = 0.7071)
        {
            Type = type;
            Frequency = frequency;
            GainDb = gainDb;
            Q = q;
        }

        public FxEqFilterType Type { get; }
        public double Frequency { get; }
        public double GainDb { get; }
        public double Q { get; }
    }
}
