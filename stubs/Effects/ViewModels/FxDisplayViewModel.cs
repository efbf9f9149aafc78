// Stand-in for the maker's Effects library: shows the effect type its function displays and reports it as a rack effect.
using System;
using PRIRORA.NetworkTypes;
using PRIRORA.UIFramework.Assigner;

namespace PRIRORA.Effects.ViewModels
{
    public partial class FxDisplayViewModel : AssignerControlViewModel
    {
        public event Action<RackEffect> RackTypeChanged;

        protected override void HandleDisplay(ValueEventArgs value)
        {
            if (value is EnumValueEventArgs e && e.EnumValue is EffectsRackType rackType)
                RackTypeChanged?.Invoke(new RackEffect(rackType));
        }
    }
}
