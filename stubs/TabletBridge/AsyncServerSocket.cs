// Stand-in for the maker's TabletBridge library: one tablet's session, in-process (no socket); the tablet is played by the caller.
using System;
using PRIRORA.NetworkTypes.TabletBridge;

namespace PRIRORA.TabletBridge
{
    public partial class AsyncServerSocket
    {
        string m_remoteAddress = "";

        public AsyncServerSocket(string name)
        {
            Name = name;
        }

        public string Name { get; }
        public bool IsConnected { get; private set; }
        public bool IsAuthorised { get; private set; }
        public Exception DisconnectReason { get; private set; }

        internal event Action<ClientCapabilites> HelloReceived;
        internal event Action<string> CommandReceived;
        public event Action<TabletConnectionData> ClientConnected;
        public event Action<TabletConnectionData> ClientDataChanged;
        public event Action ClientDisconnected;

        public void Connect(TabletConnectionData data, ClientCapabilites capabilities)
        {
            m_remoteAddress = data.TabletIpAddress;
            IsConnected = true;
            HelloReceived?.Invoke(capabilities);
            ClientConnected?.Invoke(data);
        }

        // The tablet runs a command of its root view model, named as the method.
        public void SendCommand(string methodName)
        {
            CommandReceived?.Invoke(methodName);
        }

        public void ChangeData(TabletConnectionData data)
        {
            ClientDataChanged?.Invoke(data);
        }

        public string GetRemoteTcpAddress() => m_remoteAddress;

        public void SetAsAuthorised()
        {
            IsAuthorised = true;
        }

        public void Disconnect(Exception reason = null)
        {
            if (!IsConnected)
                return;
            IsConnected = false;
            DisconnectReason = reason;
            ClientDisconnected?.Invoke();
        }
    }
}
