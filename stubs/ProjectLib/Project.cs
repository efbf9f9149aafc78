// Stand-in for the maker's ProjectLib library: the program's connection to the console project.
namespace PRIRORA.ProjectLib
{
    public partial class Project
    {
        public Client Client { get; private set; }

        public void InitClient(ClientInit clientInit)
        {
            Client = new Client();
            clientInit.DoLateInitTasks(Client);
        }

        public void SetClientReadyForLoad()
        {
        }

        public void CreateClientConnectivityHandler()
        {
        }
    }
}
