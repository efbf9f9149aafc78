// Stand-in for the maker's TabletBridge library: announces the bridge to tablets and opens a session per arriving tablet (no broadcast traffic).
using System;
using System.Collections.Generic;
using PRIRORA.NetworkTypes.TabletBridge;

namespace PRIRORA.TabletBridge
{
    public abstract partial class UdpDiscoveryBroadcaster
    {
        static readonly List<AsyncServerSocket> s_servers = new List<AsyncServerSocket>();

        public bool IsBroadcasting { get; private set; }

        public event Action<AsyncServerSocket> ServerCreated;

        protected abstract AsyncServerSocket CreateNewAsyncServerInstance();

        public virtual bool AllowingConnections() => true;

        public void StartBroadcasting()
        {
            IsBroadcasting = true;
        }

        public void StopBroadcasting()
        {
            IsBroadcasting = false;
        }

        public AsyncServerSocket TabletArrived(TabletConnectionData data, ClientCapabilites capabilities)
        {
            if (!AllowingConnections())
                return null;
            AsyncServerSocket server = CreateNewAsyncServerInstance();
            lock (s_servers)
                s_servers.Add(server);
            ServerCreated?.Invoke(server);
            server.Connect(data, capabilities);
            return server;
        }

        public static void PrintBridgeDiagnostics()
        {
            lock (s_servers)
            {
                for (int i = 0; i < s_servers.Count; i++)
                    ShowBridgeRegistrations(i);
            }
        }

        public static void GenerateProtobufFile()
        {
        }

        public static void ShowBridgeRegistrations(int index)
        {
            lock (s_servers)
            {
                if (index < 0 || index >= s_servers.Count)
                    return;
                AsyncServerSocket s = s_servers[index];
                Console.WriteLine($"{index}: {s.Name}{s.GetRemoteTcpAddress()} connected={s.IsConnected} authorised={s.IsAuthorised}");
            }
        }
    }
}
