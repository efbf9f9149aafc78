// Stand-in for the maker's CmdInterp library: the telnet command interpreter (the transport itself is left out).
using System;
using System.Collections.Generic;
using System.Linq;

namespace PRIRORA.CmdInterp
{
    public partial class Interp
    {
        readonly List<Cmd> m_cmds = new List<Cmd>();
        readonly Queue<string> m_arguments = new Queue<string>();

        public void AddCmd(Cmd cmd)
        {
            m_cmds.Add(cmd);
        }

        public bool Execute(string line)
        {
            string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            Cmd cmd = words.Length > 0 ? m_cmds.FirstOrDefault(c => c.Matches(words[0])) : null;
            if (cmd == null)
                return false;
            m_arguments.Clear();
            foreach (string word in words.Skip(1))
                m_arguments.Enqueue(word);
            cmd.Handler();
            return true;
        }

        public bool GetInt(out int value)
        {
            value = 0;
            return m_arguments.Count > 0 && int.TryParse(m_arguments.Dequeue(), out value);
        }
    }
}
