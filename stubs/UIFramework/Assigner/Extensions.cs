// Stand-in for the maker's UIFramework library: scope extension that builds a set of named controls.
using System.Collections.Generic;

namespace PRIRORA.UIFramework.Assigner
{
    public static partial class Extensions
    {
        public static void BuildAssignerControls(this AssignerScope scope, Dictionary<IBuildsAssignerControl, string> controls)
        {
            foreach (var pair in controls)
                scope.BuildAssignerControl(pair.Key, pair.Value);
        }
    }
}
