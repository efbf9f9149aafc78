// Stand-in for the maker's PriroraCommon library: the console's connectivity-mode setting.
using PRIRORA.AssignerLib.FunctionViewer;
using PRIRORA.NetworkTypes;

namespace PRIRORA.PriroraCommon.Platform.SettingsViewer
{
    public partial class ConnectivityModeSettingViewer
    {
        public static ConnectivityModeSettingViewer TheSettingsViewer { get; } = new ConnectivityModeSettingViewer();

        public FunctionViewerValue<ConnectivityMode> CurrentMode { get; } = new FunctionViewerValue<ConnectivityMode>();
    }
}
