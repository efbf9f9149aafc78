// Stand-in for the maker's AssignerLib library: a status message.
using System;

namespace PRIRORA.AssignerLib
{
    public partial class MsgEventArgs : EventArgs
    {
        public MsgEventArgs(string message)
        {
            Message = message;
        }

        public string Message { get; }
    }
}
