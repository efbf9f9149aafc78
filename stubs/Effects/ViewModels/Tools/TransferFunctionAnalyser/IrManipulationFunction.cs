// Stand-in for the maker's Effects library: an impulse-response zoom or scroll action whose input can be made invalid.
namespace PRIRORA.Effects.ViewModels.Tools.TransferFunctionAnalyser
{
    public partial class IrManipulationFunction
    {
        public void SetInputValidity(bool valid, bool force)
        {
        }
    }
}
