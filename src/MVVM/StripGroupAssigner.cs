using System.Collections.Generic;
using System.Linq;
using PRIRORA.AssignerGroups;
using PRIRORA.NetworkTypes;
using PRIRORA.UtilsLib;

namespace PRIRORA.LiveTabletBridge.MVVM
{
    /// <summary>
    /// Keeps the layer data the layer menu shows (displayed) and the layer data on the strips
    /// (active), and the selected mix. Assigns each strip's control groups to the functions of the
    /// path in its slot of the active layer and bank: the path's fader functions, or its sends to
    /// the selected mix.
    /// </summary>
    internal class StripGroupAssigner
    {
        private readonly string m_instancePrefix;
        private readonly AssignerRegularity m_stripRegularity;
        private readonly int m_numStrips;

        private int m_activeLayer;
        private int m_activeBank;
        private int m_displayedLayer;
        private RegularAndRegularity m_selectedMix = RegularAndRegularity.Empty;
        private bool m_showingQueryLayers;

        public StripGroupAssigner(string instancePrefix, AssignerRegularity stripRegularity, int numStrips)
        {
            m_instancePrefix = instancePrefix;
            m_stripRegularity = stripRegularity;
            m_numStrips = numStrips;
        }

        public List<LayerData> ActiveLayerMetaData { get; private set; }

        public List<LayerData> DisplayedLayerMetaData { get; private set; }

        /// <summary>
        /// Shows new layer data in the menu. The strips keep theirs until a bank is chosen, unless
        /// they show a mix's query layers: then they take the new data. The mix is dropped unless
        /// the mix menu is open.
        /// </summary>
        public void LoadMetaData(List<LayerData> layerData, bool mixMenuActive)
        {
            if (m_showingQueryLayers)
            {
                ActiveLayerMetaData = layerData;
                m_showingQueryLayers = false;
            }
            DisplayedLayerMetaData = layerData;
            m_displayedLayer = ReferenceEquals(layerData, ActiveLayerMetaData) ? m_activeLayer : 0;
            if (!mixMenuActive)
            {
                m_selectedMix = RegularAndRegularity.Empty;
            }
        }

        public void GoToBank(int layerIndex, int bankIndex)
        {
            ActiveLayerMetaData = DisplayedLayerMetaData;
            m_activeLayer = layerIndex;
            m_activeBank = bankIndex;
            m_displayedLayer = layerIndex;
            RefreshActive();
        }

        public void GoToNextLayer()
        {
            if (DisplayedLayerMetaData != null && m_displayedLayer + 1 < DisplayedLayerMetaData.Count)
            {
                m_displayedLayer++;
            }
        }

        public void GoToPrevLayer()
        {
            if (m_displayedLayer > 0)
            {
                m_displayedLayer--;
            }
        }

        public void LayerViewClosed()
        {
            DisplayedLayerMetaData = ActiveLayerMetaData;
            m_displayedLayer = m_activeLayer;
        }

        public bool IsDisplayingActiveLayer()
        {
            return ActiveLayerMetaData != null && ReferenceEquals(DisplayedLayerMetaData, ActiveLayerMetaData) && m_displayedLayer == m_activeLayer;
        }

        /// <summary>
        /// bankId is one-based across layers, five banks per layer.
        /// </summary>
        public bool BankHasContentByRegular(int bankId)
        {
            var bank = GetBank(DisplayedLayerMetaData, (bankId - 1) / 5, (bankId - 1) % 5);
            return bank != null && bank.Regulars.Any(r => r.Regularity != AssignerRegularity.None);
        }

        public RegularAndRegularity GetSelectedMixRegularityRegular()
        {
            return m_selectedMix;
        }

        /// <summary>
        /// New routing for a mix: taken only if it is the mix on the strips. The bank stays if the
        /// new data still has it.
        /// </summary>
        public void UpdateMetaData(List<LayerData> layerData, AssignerRegularity mixRegularity, int mixRegular, bool notFromMainFaders)
        {
            if (!m_selectedMix.Equals(new RegularAndRegularity(mixRegularity, mixRegular)))
            {
                return;
            }

            if (ReferenceEquals(DisplayedLayerMetaData, ActiveLayerMetaData))
            {
                DisplayedLayerMetaData = layerData;
            }
            ActiveLayerMetaData = layerData;
            if (GetBank(layerData, m_activeLayer, m_activeBank) == null)
            {
                m_activeLayer = 0;
                m_activeBank = 0;
                m_displayedLayer = 0;
            }
            RefreshActive();
        }

        public void ShowMix_WithQueryLayers(List<LayerData> layerData, AssignerRegularity mixRegularity, int mixRegular, bool notFromMainFaders)
        {
            m_selectedMix = new RegularAndRegularity(mixRegularity, mixRegular);
            m_showingQueryLayers = true;
            ActiveLayerMetaData = layerData;
            DisplayedLayerMetaData = layerData;
            m_activeLayer = 0;
            m_activeBank = 0;
            m_displayedLayer = 0;
            RefreshActive();
        }

        public void ShowMix_WithUserLayers(AssignerRegularity mixRegularity, int mixRegular, bool notFromMainFaders)
        {
            m_selectedMix = new RegularAndRegularity(mixRegularity, mixRegular);
            RefreshActive();
        }

        /// <summary>
        /// Strip s (1-based) shows the path in slot s-1 of the active bank; an empty slot gets no
        /// functions.
        /// </summary>
        public void RefreshActive()
        {
            var bank = GetBank(ActiveLayerMetaData, m_activeLayer, m_activeBank);
            var mixName = m_selectedMix.Regularity == AssignerRegularity.None ? "" : m_selectedMix.Regularity.ToString();

            for (int strip = 1; strip <= m_numStrips; strip++)
            {
                var path = bank != null && bank.Regulars.Count >= strip ? bank.Regulars[strip - 1] : RegularAndRegularity.Empty;

                var stripGroup = new ControlGroupId(m_instancePrefix + "StripControls", m_stripRegularity, strip, 0);
                var selectionGroup = new ControlGroupId(m_instancePrefix + "StripSelectionControls", m_stripRegularity, strip, 0);

                if (path.Regularity != AssignerRegularity.None)
                {
                    Singleton<GroupManager>.Instance.Assign(stripGroup,
                        new FunctionGroupId("FaderControlFunctions" + mixName, path.Regularity, path.Regular, m_selectedMix.Regular));
                    Singleton<GroupManager>.Instance.Assign(selectionGroup,
                        new FunctionGroupId(m_instancePrefix + "StripSelectionFunctions", path.Regularity, path.Regular, 0));
                }
                else
                {
                    Singleton<GroupManager>.Instance.AssignNoFunctions(stripGroup);
                    Singleton<GroupManager>.Instance.AssignNoFunctions(selectionGroup);
                }
            }
        }

        private static BankData GetBank(List<LayerData> layerData, int layerIndex, int bankIndex)
        {
            if (layerData == null || layerIndex >= layerData.Count || bankIndex >= layerData[layerIndex].Banks.Count)
            {
                return null;
            }
            return layerData[layerIndex].Banks[bankIndex];
        }
    }
}
