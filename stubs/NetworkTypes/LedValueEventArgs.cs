// Stand-in for the maker's NetworkTypes library: an LED state (lit or not, with its colours).
namespace PRIRORA.NetworkTypes
{
    public partial class LedValueEventArgs : ValueEventArgs
    {
        public static readonly LedValueEventArgs On = new LedValueEventArgs(true, LedColourType.None, LedColourType.None);
        public static readonly LedValueEventArgs Off = new LedValueEventArgs(false, LedColourType.None, LedColourType.None);

        LedValueEventArgs(bool lit, LedColourType colour, LedColourType offColour)
        {
            IsLit = lit;
            Colour = colour;
            OffColour = offColour;
        }

        public static LedValueEventArgs Create(LedStatus status, LedColourType colour, LedColourType offColour)
            => new LedValueEventArgs(status == LedStatus.Steady, colour, offColour);

        public bool IsLit { get; }
        public LedColourType Colour { get; }
        public LedColourType OffColour { get; }
    }
}
