// Stand-in for the maker's AssignerNetworked library: how quickly the connected assigner passes values on.
namespace PRIRORA.AssignerNetworked
{
    public enum AssignerLatencyMode
    {
        LowLatency,
    }
}
