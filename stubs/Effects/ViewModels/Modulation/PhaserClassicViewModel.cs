// Stand-in for the maker's Effects library: the classic phaser page.
namespace PRIRORA.Effects.ViewModels.Modulation
{
    public partial class PhaserClassicViewModel : SmallScreenEffectViewModel
    {
        public PhaserClassicViewModel(bool makeLabels)
            : base("", makeLabels ? "Display" : null, "Mix", "Poles", "Freq", "Feedback", "ModRate", "ModDepth")
        {
        }
    }
}
