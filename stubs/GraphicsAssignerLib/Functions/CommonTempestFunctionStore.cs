// Stand-in for the maker's GraphicsAssignerLib library: display functions showing a regular through a format, made once each.
using System.Globalization;
using PRIRORA.AssignerGroups;
using PRIRORA.AssignerLib;
using PRIRORA.NetworkTypes;

namespace PRIRORA.GraphicsAssignerLib.Functions
{
    public static partial class CommonTempestFunctionStore
    {
        public static FunctionId GetRegularFormatDisplayFunction(AssignerRegularity regularity, int regular, string format = "{0}")
        {
            var id = new FunctionId("RegularFormat:" + format, regularity, regular, 0);
            if (Assigner.TheAssigner.FindFunction(id) == null)
                new ConstantFunction(id, new StringValueEventArgs(string.Format(CultureInfo.InvariantCulture, format, regular)));
            return id;
        }
    }
}
