// Stand-in for the maker's NetworkTypes library: prepare information of a real-valued function (its display units).
namespace PRIRORA.NetworkTypes
{
    public partial class RealPrepareEventArgs : PrepareEventArgs
    {
        public RealPrepareEventArgs(DisplayUnits displayUnits) { DisplayUnits = displayUnits; }
        public DisplayUnits DisplayUnits { get; }
    }
}
