// Stand-in for the maker's GraphicsAssignerLib library: a layer whose paths the console (a test) sets.
using System.Collections.Generic;
using PRIRORA.NetworkTypes;

namespace PRIRORA.GraphicsAssignerLib
{
    public partial class AssignerLayer : IAssignerLayer
    {
        readonly List<RegularAndRegularity> m_paths = new List<RegularAndRegularity>();

        public event LayerChangedHandler OnLayerChanged;

        public void SetPaths(IEnumerable<RegularAndRegularity> paths)
        {
            m_paths.Clear();
            m_paths.AddRange(paths);
            OnLayerChanged?.Invoke(0, m_paths.Count);
        }

        public int GetNumberOfRegulars() => m_paths.Count;

        public void GetRegular(int position, out int regular, out AssignerRegularity regularity)
        {
            regular = m_paths[position].Regular;
            regularity = m_paths[position].Regularity;
        }

        // The position of the path at or after start, or -1.
        public int IndexOfRegular(int start, int regular, AssignerRegularity regularity)
        {
            int position = m_paths.IndexOf(new RegularAndRegularity(regularity, regular), start);
            return position;
        }
    }
}
