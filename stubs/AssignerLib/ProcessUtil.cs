// Stand-in for the maker's AssignerLib library: process-wide switches.
namespace PRIRORA.AssignerLib
{
    public static partial class ProcessUtil
    {
        public static bool AllowTaCoAutoConnectAsEngineer { get; set; }
        public static bool IsOnAConsole { get; set; }
        public static bool PretendOnAConsole { get; set; }
        public static bool UnhandledExceptionsTerminateProcess { get; set; }
    }
}
