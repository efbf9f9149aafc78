// Stand-in for the maker's DisplayUtils library: the parameters of one EQ section (shape, frequency, gain, Q, order, in).
namespace PRIRORA.DisplayUtils
{
    public partial class EQGraphParams
    {
        public EQFilterType FilterType { get; set; }
        public double Frequency { get; set; } = 1000;
        public double Gain { get; set; }
        public double Q { get; set; } = 0.7071;
        public int Order { get; set; } = 2;
        public bool In { get; set; } = true;
    }
}
