// Stand-in for the maker's Effects library: which analyser source a spectrogram shows.
namespace PRIRORA.Effects.ViewModels.Tools
{
    public enum FftAnalyserDisplay
    {
        Left,
        Right,
        Difference
    }
}
