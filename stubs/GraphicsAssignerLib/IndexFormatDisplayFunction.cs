// Stand-in for the maker's GraphicsAssignerLib library: shows its index through a format string, e.g. "*7" or "Aux 007".
using System.Globalization;
using PRIRORA.AssignerLib;
using PRIRORA.NetworkTypes;

namespace PRIRORA.GraphicsAssignerLib
{
    public partial class IndexFormatDisplayFunction : AssignerFunction
    {
        public IndexFormatDisplayFunction(string name, AssignerRegularity regularity, int regular, int index, string format, AssignerRegularity indexedRegularity, LedColourType colour)
            : base(name, regularity, regular, index, DisplayAs.Led, new StringValueEventArgs(string.Format(CultureInfo.InvariantCulture, format, index)))
        {
        }

        protected override void Input(ValueEventArgs value)
        {
        }
    }
}
