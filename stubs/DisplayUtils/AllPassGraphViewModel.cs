// Stand-in for the maker's DisplayUtils library: the all-pass graph control's model, holding its calculator.
namespace PRIRORA.DisplayUtils
{
    public partial class AllPassGraphViewModel
    {
        public AllPassGraphCalc GraphCalc { get; } = new AllPassGraphCalc();
    }
}
