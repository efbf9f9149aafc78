// Stand-in for the maker's Effects library: what a spectrogram plotter draws into.
namespace PRIRORA.Effects.ViewModels.Tools
{
    public partial interface IPlotsSpectrogram
    {
        void DrawRows(int numRows, double[] dbVals, bool restoring);
        void ClearPlot();
        bool IsAbleToPlot();
    }
}
