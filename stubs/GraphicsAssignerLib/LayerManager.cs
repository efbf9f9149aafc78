// Stand-in for the maker's GraphicsAssignerLib library: the layers by name; "Overview" always exists, others when the console (a test) adds them.
using System.Collections.Generic;

namespace PRIRORA.GraphicsAssignerLib
{
    public partial class LayerManager
    {
        public static string s_userLayerMetadataName = "UserLayer";

        readonly Dictionary<string, IAssignerLayer> m_layers = new Dictionary<string, IAssignerLayer>
        {
            { "Overview", new OverviewLayer() },
        };

        public static LayerManagerFlags Flags { get; set; }

        public void EnsureCreation()
        {
        }

        public IAssignerLayer GetLayer(string name)
        {
            m_layers.TryGetValue(name, out IAssignerLayer layer);
            return layer;
        }

        public AssignerLayer AddLayer(string name)
        {
            var layer = new AssignerLayer();
            m_layers[name] = layer;
            return layer;
        }
    }
}
