// Stand-in for the maker's NetworkTypes library: how a function's value is shown.
namespace PRIRORA.NetworkTypes
{
    public enum DisplayAs
    {
        DisplayAsRegularityRegular = 0,
        Led,
        SwitchOrTally,
    }
}
