// Stand-in for the maker's Effects library: the impulse-response zoom and scroll actions (none is named by the program).
namespace PRIRORA.Effects.ViewModels.Tools.TransferFunctionAnalyser
{
    public enum IrManipulation
    {
    }
}
