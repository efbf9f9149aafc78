// Stand-in for the maker's AssignerGroups library: constant-text display functions, made once per text.
using PRIRORA.AssignerLib;
using PRIRORA.NetworkTypes;

namespace PRIRORA.AssignerGroups
{
    public static partial class CommonFunctionStore
    {
        public static FunctionId GetDisplayFunctionId(string text, LedColourType colour = default, string altText = null)
        {
            var id = new FunctionId("Display:" + text + (altText == null ? "" : "|" + altText), AssignerRegularity.None, 0, 0);
            if (Assigner.TheAssigner.FindFunction(id) == null)
                new ConstantFunction(id, new StringValueEventArgs(text));
            return id;
        }
    }
}
