// Stand-in for the maker's ViewModel library: the client of the console configuration manager.
namespace PRIRORA.ViewModel.ConsoleConfig
{
    public partial class ConsoleConfigManagerClient
    {
        public void Initialise()
        {
        }
    }
}
