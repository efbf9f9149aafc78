// Stand-in for the maker's Effects library: a control that passes on each value its console function displays.
using System;
using PRIRORA.NetworkTypes;
using PRIRORA.UIFramework.Assigner;

namespace PRIRORA.Effects.ViewModels.Tools
{
    public partial class DisplayHookViewModel : InputViewModel
    {
        public event EventHandler<ValueEventArgs> Displayed;

        protected override void HandleDisplay(ValueEventArgs e)
        {
            base.HandleDisplay(e);
            Displayed?.Invoke(this, e);
        }
    }
}
