// Stand-in for the maker's ViewModel library: the current cue of the cue list, as a function value.
using PRIRORA.NetworkTypes;

namespace PRIRORA.ViewModel.CueAutomation
{
    public partial class CueDetailsValueEventArgs : ValueEventArgs
    {
        public CueDetailsValueEventArgs(int number, string sceneName)
        {
            Number = number;
            SceneName = sceneName;
        }

        public int Number { get; }
        public string SceneName { get; }
    }
}
