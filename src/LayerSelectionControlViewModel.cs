/*
 * Tracks layer data for one target layer through a LayerDataListener and reports it through
 * caller-supplied delegates. The constructor gives each instance the next index from a static
 * counter and hands OnLayerDataUpdated to the listener as its callback. Pressing the tile marks it
 * selected, sets NumBanks from the layer count and reports the layer list with the tile's index.
 * After that, data updates and layer renames report the list again, but only while Selected is
 * true.
 */
using PRIRORA.NetworkTypes;
using PRIRORA.UIFramework.Assigner;
using PRIRORA.LiveTabletBridge.MVVM;
using System.Collections.Generic;

namespace PRIRORA.LiveTabletBridge
{
    class LayerSelectionControlViewModel : LedSwitchAssignerControlViewModel
    {
        public enum LayerMode
        {
            Show,
            Edit
        }

        public delegate void LayerChangeDelegate(List<LayerData> layerData);

        public delegate void LayerSelectedDelegate(int tileIndex, List<LayerData> listData);

        /// <summary>
        /// Shared by all instances: each constructor takes the current value and then increments
        /// it, so the first tile gets 0 and the third gets 2.
        /// </summary>
        private static int s_uniqueIdCounter;

        private readonly LayerDataListener m_layerDataListener;
        private LayerSelectedDelegate m_onLayerSelected;
        private LayerChangeDelegate m_onLayerChanged;

        private int m_numBanks;
        private bool m_selected;

        public LayerSelectionControlViewModel(string targetLayer, 
                                              LayerSelectedDelegate layerSelectionDelegate, 
                                              AssignerRegularity layerRegularity,
                                              LayerChangeDelegate layerChangeDelegate = null)
        {
            UniqueIndex = s_uniqueIdCounter++;

            m_onLayerSelected = layerSelectionDelegate;
            // May be null, so OnLayerDataUpdated checks it before calling.
            m_onLayerChanged = layerChangeDelegate;
            m_layerDataListener = new LayerDataListener(targetLayer, OnLayerDataUpdated, layerRegularity);
        }

        public int UniqueIndex { get; private set;}

        public int NumBanks
        {
            get {return m_numBanks;}
            set
            {
                // Returning early means bound views get a change notification only when the value
                // really changes.
                if (m_numBanks == value)
                {
                    return;
                }

                m_numBanks = value;
                OnPropertyChanged("NumBanks");
            }
        }

        public bool Selected
        {
            get {return m_selected;}
            set
            {
                if (m_selected == value)
                {
                    return;
                }

                m_selected = value;
                OnPropertyChanged("Selected");
            }
        }


        // Gets called when the user presses the tile
        public void SendPress()
        {
            // Selected is set before OnSelected runs, so later data updates and renames also
            // report for this tile.
            Selected = true;
            OnSelected();
        }

        public void OnLayerDataUpdated(List<LayerData> layerData)
        {
            // Runs on every update, whether or not the tile is selected.
            if (m_onLayerChanged != null)
            {
                m_onLayerChanged(layerData);
            }

            // The selection callback receives the incoming list, but it only fires once the
            // listener already holds layer data.
            if (Selected && m_onLayerSelected != null && m_layerDataListener != null && m_layerDataListener.LayerData != null)
            {
                m_onLayerSelected(this.UniqueIndex, layerData);
            }
        }
        
        public void OnSelected()
        {
            // Does nothing until the listener holds layer data.
            if (m_layerDataListener != null && m_layerDataListener.LayerData != null)
            {
                // NumBanks is five times the layer count, so 3 layers give 15.
                NumBanks = (m_layerDataListener.LayerData.Count * 5);
                m_onLayerSelected(this.UniqueIndex, m_layerDataListener.LayerData);
            }

        }

        public void SetLayerName(int layerIndex, string name, bool notifyListeners = true)
        {
            // The name is written to the listener first, so the list reported below already
            // carries it.
            m_layerDataListener.SetLayerName(layerIndex, name);
            // Passing false for notifyListeners renames a layer without firing the selection
            // callback.
            if (Selected && m_onLayerSelected != null && notifyListeners)
            {
                if (m_layerDataListener != null && m_layerDataListener.LayerData != null)
                {
                    m_onLayerSelected(UniqueIndex, m_layerDataListener.LayerData);
                }
            }
        }

        public void SetBankName(int layerIndex, int bankIndex, string name)
        {
            // Unlike SetLayerName, this never fires the selection callback.
            m_layerDataListener.SetBankName(layerIndex, bankIndex, name);
        }
    }
}
