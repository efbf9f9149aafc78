// Stand-in for the maker's TabletBridge library: looks after one tablet session: on hello it makes, loads and bridges the root view model.
using System.Threading;

namespace PRIRORA.TabletBridge
{
    public abstract partial class ExternalCommsCaretaker
    {
        static int s_lastIdentifier;

        AsyncServerSocket m_server;
        protected ViewModelBridge m_vmBridge;

        public int InstanceIdentifier { get; } = Interlocked.Increment(ref s_lastIdentifier);

        public BaseRootViewModel RootViewModel { get; private set; }

        public void Initialise(TabletBridgeAsyncServer server)
        {
            m_server = server;
            m_server.HelloReceived += OnHello;
            m_server.CommandReceived += OnCommand;
        }

        void OnHello(ClientCapabilites capabilities)
        {
            RootViewModel = CreateBaseRootViewModel(capabilities);
            RootViewModel.Load();
            m_vmBridge = new ViewModelBridge(RootViewModel);
            OnViewModelBridgeCreated();
        }

        void OnCommand(string methodName)
        {
            m_vmBridge?.Invoke(methodName);
        }

        public AsyncServerSocket GetAsyncServer() => m_server;

        protected virtual bool CreateDebugWindowInstance() => false;

        public virtual void CleanUp()
        {
            m_server.HelloReceived -= OnHello;
            m_server.CommandReceived -= OnCommand;
        }

        protected abstract BaseRootViewModel CreateBaseRootViewModel(ClientCapabilites capabilities);

        protected virtual void OnViewModelBridgeCreated()
        {
        }
    }
}
