/*
 * Watches one or more assigner layers and rebuilds a list of LayerData from all their regulars
 * whenever any of them changes, reporting each new list through a delegate. The constructor
 * subscribes to the layers, then builds the list once, so the delegate is called before the
 * constructor returns. SetLayerName and SetBankName edit names in place on the current list only.
 */
using System.Collections.Generic;
using PRIRORA.GraphicsAssignerLib;
using PRIRORA.NetworkTypes;
using PRIRORA.UtilsLib;

namespace PRIRORA.LiveTabletBridge.MVVM
{
    class LayerDataListener
    {
        public delegate void LayerDataUpdatedDelegate(List<LayerData> layerData);

        private LayerDataUpdatedDelegate m_onLayerDataUpdated;

        /// <summary>
        /// Number of fader strips per bank; bank-select view models also create this many fader
        /// strips.
        /// </summary>
        internal const int NumberOfStrips = 12;

        readonly List<IAssignerLayer> m_layers;

        /// <summary>
        /// Reassigned by every rebuild, so names set through SetLayerName or SetBankName are not
        /// carried over by this class.
        /// </summary>
        public List<LayerData> LayerData;

        public LayerDataListener(string targetLayer, LayerDataUpdatedDelegate layerDataUpdated, AssignerRegularity regularity)
        {
            m_layers = new List<IAssignerLayer>();

            m_onLayerDataUpdated = layerDataUpdated;

            // With no regularity a single layer named targetLayer is used; otherwise one layer per
            // regular, named targetLayer plus the regular number, for example "Layer" and 3 giving
            // "Layer3". Layers that are not found are skipped.
            if (regularity == AssignerRegularity.None)
            {
                var layer = Singleton<LayerManager>.Instance.GetLayer(targetLayer);
                if (layer != null)
                {
                    layer.OnLayerChanged += m_layer_OnLayerChanged;
                    m_layers.Add(layer);
                }
            }
            else
            {
                foreach (var layerIndex in AssignerRegularityHelper.AllRegulars(regularity))
                {
                    var layerName = targetLayer + layerIndex;

                    var layer = Singleton<LayerManager>.Instance.GetLayer(layerName);

                    if (layer != null)
                    {
                        layer.OnLayerChanged += m_layer_OnLayerChanged;
                        m_layers.Add(layer);
                    }
                }
            }

            GenerateLayerMetadata();
        }

        /// <summary>
        /// Both indices are ignored; any change rebuilds the data for all watched layers.
        /// </summary>
        void m_layer_OnLayerChanged(int index1, int index2)
        {
            if (m_layers == null)
            {
                return;
            }
            GenerateLayerMetadata();
        }

        void GenerateLayerMetadata()
        {
            if (m_layers == null)
            {
                return;
            }
            // Regulars are collected from every watched layer, in subscription order, into one
            // flat list for the helper.
            int regulars = 0;
            List<RegularAndRegularity> pathMap = new List<RegularAndRegularity>();
            foreach (var layer in m_layers)
            {
                regulars += layer.GetNumberOfRegulars();
                for (int j = 0; j < layer.GetNumberOfRegulars(); j++)
                {
                    int regular;
                    AssignerRegularity reg;

                    layer.GetRegular(j, out regular, out reg);
                    pathMap.Add(new RegularAndRegularity(reg, regular));
                }
            }
            this.LayerData = null;
            // The helper splits the flat list into layers and banks of NumberOfStrips regulars
            // each.
            LayerDataHelper.GetLayerDataFromPaths(pathMap, NumberOfStrips, regulars, out LayerData);

            m_onLayerDataUpdated?.Invoke(LayerData);
        }

        public void SetLayerName(int layerIndex, string name)
        {
            // Indices outside the current list are ignored.
            if (LayerData.Count > layerIndex)
            {
                LayerData[layerIndex].LayerName = name;
            }
        }

        public void SetBankName(int layerIndex, int bankIndex, string name)
        {
            if (LayerData.Count > layerIndex && LayerData[layerIndex].Banks.Count > bankIndex)
            {
                LayerData[layerIndex].Banks[bankIndex].BankDisplayName = name;
            }
        }
    }
}
