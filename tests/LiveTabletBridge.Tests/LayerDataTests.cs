/*
 * Checks how LayerDataHelper lays paths out in layers of five banks of twelve, padding unused
 * places with RegularAndRegularity.Empty. It also checks that a LayerDataListener for a layer name
 * the console lacks reports an all-empty layout.
 */
using System.Collections.Generic;
using System.Linq;
using PRIRORA.LiveTabletBridge;
using PRIRORA.NetworkTypes;
using Xunit;

namespace LiveTabletBridge.Tests
{
    public class LayerDataTests
    {
        [Fact]
        public void PathsAreLaidOutInLayersOfFiveBanksOfTwelvePaddedWithEmpty()
        {
            var paths = Enumerable.Range(1, 70).Select(i => new RegularAndRegularity(AssignerRegularity.Path, i)).ToList();

            LayerDataHelper.GetLayerDataFromPaths(paths, 12, paths.Count, out List<LayerData> layers);

            // The layer count follows NumRegulars(Path) with a floor of two, not the 70 paths
            // passed in.
            Assert.Equal(System.Math.Max(2, AssignerRegularityHelper.NumRegulars(AssignerRegularity.Path)), layers.Count);
            Assert.Equal(new[] { 1, 2, 3, 4, 5 }, layers[0].Banks.Select(b => b.BankRegular));
            Assert.All(layers.SelectMany(l => l.Banks), b => Assert.Equal(12, b.Regulars.Count));
            // 60 paths fill layer 0, and path 13 opens its second bank. Path 70 is the tenth entry
            // of layer 1's first bank, which leaves indexes 10 and 11 empty.
            Assert.Equal(new RegularAndRegularity(AssignerRegularity.Path, 13), layers[0].Banks[1].Regulars[0]);
            Assert.Equal(new RegularAndRegularity(AssignerRegularity.Path, 70), layers[1].Banks[0].Regulars[9]);
            Assert.Equal(RegularAndRegularity.Empty, layers[1].Banks[0].Regulars[10]);
            Assert.Equal(RegularAndRegularity.Empty, layers.Last().Banks[4].Regulars[11]);
        }

        [Fact]
        public void ListenerForALayerNameTheConsoleDoesNotHaveBuildsNoPaths()
        {
            List<LayerData> received = null;
            var listener = new PRIRORA.LiveTabletBridge.MVVM.LayerDataListener("NoSuchLayer", data => received = data, AssignerRegularity.None);
            // The callback runs during construction and receives the very list the listener
            // exposes.
            Assert.Same(listener.LayerData, received);
            Assert.All(received.SelectMany(l => l.Banks).SelectMany(b => b.Regulars), r => Assert.Equal(RegularAndRegularity.Empty, r));
        }
    }
}
