// Stand-in for the maker's Effects library: how the transfer-function analyser shows the impulse response.
namespace PRIRORA.Effects.ViewModels.Tools.TransferFunctionAnalyser
{
    public enum TfAnalyserIrDisplayMode
    {
        Linear,
        Logarithmic
    }
}
