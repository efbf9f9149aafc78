// Stand-in for the maker's GraphicsAssignerLib library: the effect type in an insert of a path (a plain value holder).
using PRIRORA.AssignerLib;
using PRIRORA.NetworkTypes;

namespace PRIRORA.GraphicsAssignerLib.Functions
{
    public partial class InsertEffectTypeFunction : AssignerFunction
    {
        public InsertEffectTypeFunction(string name, AssignerRegularity regularity, int regular, int index, string insertPart)
            : base(name, regularity, regular, index)
        {
        }
    }
}
