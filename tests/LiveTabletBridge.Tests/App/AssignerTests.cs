/*
 * Checks that creating the program's assigner makes it the process-wide Assigner.TheAssigner, and
 * that its two dictionary sizes grow by one for each function or control made afterwards. The
 * counts are read as a baseline first, so the checks hold whatever the assigner already holds. Two
 * controls that share a name but have regular numbers 0 and 1 count as two entries.
 */
using PRIRORA.AssignerLib;
using PRIRORA.LiveTabletBridge;
using PRIRORA.NetworkTypes;
using Xunit;

namespace LiveTabletBridge.Tests.App
{
    // The program's assigner becomes TheAssigner; the test puts the previous one back.
    public class AssignerTests
    {
        [Fact]
        public void AssignerReportsItsDictionarySizesAsTheyGrow()
        {
            Assigner previous = Assigner.TheAssigner;
            var assigner = new LiveTabletBridgeAssigner();
            try
            {
                Assert.Same(assigner, Assigner.TheAssigner);
                int controls = assigner.GetControlDictionarySize();
                int functions = assigner.GetFunctionDictionarySize();

                // Nothing keeps this object, yet the function count rises by one, so building a
                // function is enough to register it; the control count is untouched.
                new AssignerFunction("SizeProbe", AssignerRegularity.Admin);
                Assert.Equal(functions + 1, assigner.GetFunctionDictionarySize());
                Assert.Equal(controls, assigner.GetControlDictionarySize());

                // The same name with regular 0 and then 1 adds two entries, so the regular number
                // is part of what tells controls apart.
                new EventAssignerControl("SizeProbeCtrl", AssignerRegularity.Event, 0, 0);
                new EventAssignerControl("SizeProbeCtrl", AssignerRegularity.Event, 1, 0);
                Assert.Equal(controls + 2, assigner.GetControlDictionarySize());
            }
            finally
            {
                Assigner.MakeTheAssigner(previous);
            }
        }
    }
}
