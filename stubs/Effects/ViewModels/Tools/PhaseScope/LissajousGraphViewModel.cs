// Stand-in for the maker's Effects library: the Lissajous graph (its configuration is set when its meters are prepared).
namespace PRIRORA.Effects.ViewModels.Tools.PhaseScope
{
    public partial class LissajousGraphViewModel
    {
        public LissajousGraphConfig GraphConfig { get; set; } = new LissajousGraphConfig();
    }
}
