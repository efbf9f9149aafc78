using PRIRORA.NetworkTypes;
using PRIRORA.UIFramework.Assigner;

namespace PRIRORA.LiveTabletBridge
{
    // WARNING: Please do not forget to keep this backend view-model in sync with the front end :)
    //          For every property in this view-model that is bound to by the view, a corresponding one must
    //          be present in the TabletLandscapeRootViewModel.jsx (for React to bind to).

    class StripViewModel : PathFader
    {
        public StripViewModel(int stripIdx, string instPrefix)
            : base(instPrefix)
        {
            // Overrides the path regularity set by the base constructor, so this fader follows a
            // screen strip slot rather than the current path.
            m_regularity = AssignerRegularity.eScreen;
            m_faderRegular = stripIdx;
            // Replaces the base "PathFader." prefix; all child controls get names under
            // "StripControls.".
            m_instancePrefix = instPrefix + "StripControls.";
        }
    }
}
