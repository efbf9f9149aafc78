// Stand-in for the maker's AssignerLib library: the assigner's status messages, the program's own assigner, and its dictionary sizes.
using System;

namespace PRIRORA.AssignerLib
{
    public partial class Assigner : IAssignerInternals
    {
        public event EventHandler<MsgEventArgs> AssignerStatusEvent;

        // The program's own assigner takes over from any default one; returns the one it replaced.
        public static Assigner MakeTheAssigner(Assigner assigner)
        {
            Assigner previous = s_theAssigner;
            s_theAssigner = assigner;
            return previous;
        }

        int IAssignerInternals.GetControlDictionarySize() => m_controls.Count;

        int IAssignerInternals.GetFunctionDictionarySize() => m_functions.Count;
    }
}
