// Stand-in for the maker's Effects library: a heat-map colour as plain bytes (no WPF colour type).
namespace PRIRORA.Effects.ViewModels.Tools
{
    public partial struct HeatMapColour
    {
        public byte R;
        public byte G;
        public byte B;
    }
}
