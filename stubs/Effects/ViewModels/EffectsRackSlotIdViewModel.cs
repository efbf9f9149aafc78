// Stand-in for the maker's Effects library: shows the rack slot (regularity and regular) its function displays.
using System;
using PRIRORA.NetworkTypes;
using PRIRORA.UIFramework.Assigner;

namespace PRIRORA.Effects.ViewModels
{
    public partial class EffectsRackSlotIdViewModel : AssignerControlViewModel
    {
        public event EventHandler EffectsRackSlotIdChanged;

        public RegularityRegularValueEventArgs EffectsRackSlotId { get; private set; }

        protected override void HandleDisplay(ValueEventArgs value)
        {
            EffectsRackSlotId = value as RegularityRegularValueEventArgs;
            EffectsRackSlotIdChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
