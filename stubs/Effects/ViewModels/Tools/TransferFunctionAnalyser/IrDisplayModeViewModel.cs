// Stand-in for the maker's Effects library: the control showing the impulse-response display mode the console holds.
using PRIRORA.NetworkTypes;
using PRIRORA.UIFramework.Assigner;

namespace PRIRORA.Effects.ViewModels.Tools.TransferFunctionAnalyser
{
    public partial class IrDisplayModeViewModel : InputViewModel
    {
        public TfAnalyserIrDisplayMode Value { get; private set; }

        protected override void HandleDisplay(ValueEventArgs e)
        {
            base.HandleDisplay(e);
            if (e is EnumValueEventArgs mode)
                Value = (TfAnalyserIrDisplayMode)mode.EnumValueAsInt;
        }
    }
}
