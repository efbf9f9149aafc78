// Stand-in for the maker's CmdInterp library: a telnet command; the capitals of its name are its shortest abbreviation.
using System;
using System.Linq;

namespace PRIRORA.CmdInterp
{
    public partial class Cmd
    {
        public Cmd(string name, string help, Action handler)
        {
            Name = name;
            Handler = handler;
        }

        public string Name { get; }
        public Action Handler { get; }

        internal bool Matches(string word)
        {
            int required = Name.TakeWhile(char.IsUpper).Count();
            return word.Length >= required && Name.StartsWith(word, StringComparison.OrdinalIgnoreCase);
        }
    }
}
