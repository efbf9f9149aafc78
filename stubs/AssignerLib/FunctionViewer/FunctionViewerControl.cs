// Stand-in for the maker's AssignerLib library: a viewer of one console setting that reports its changes.
using System;

namespace PRIRORA.AssignerLib.FunctionViewer
{
    public partial class FunctionViewerControl
    {
        public event EventHandler ValueChanged;

        protected void OnValueChanged()
        {
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
