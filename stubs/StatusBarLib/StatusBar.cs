// Stand-in for the maker's StatusBarLib library: the console's status bar (keeps its messages).
using System.Collections.Generic;
using PRIRORA.AssignerLib;
using PRIRORA.NetworkTypes;

namespace PRIRORA.StatusBarLib
{
    public partial class StatusBar
    {
        static readonly List<string> s_messages = new List<string>();

        public void Initialise(string name, AssignerRegularity regularity, int regular)
        {
        }

        public static void SendMessage(MsgEventArgs message)
        {
            lock (s_messages)
                s_messages.Add(message.Message);
        }
    }
}
