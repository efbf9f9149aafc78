// Stand-in for the maker's NetworkUtils library: which network adapters are detected.
namespace PRIRORA.NetworkUtils.Platform
{
    public enum DetectionScope
    {
        AllAdaptersAndAllInstances,
    }
}
