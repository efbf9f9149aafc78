/*
 * Drives a layer and bank selection menu for a strip group. One overview selector and five tile
 * selectors push layer data into a StripGroupAssigner, and bank buttons are created on demand as
 * the overview reports more layers. LayerMetadata events supply the names of each tile's layers
 * and banks, matched to the channel tiles found in the hardware configuration. Load must run
 * before tile controls exist and before metadata is listened for. Banks is guarded by a lock and
 * iterated through snapshot copies, while a dispatcher timer refreshes bank buttons at the meter
 * update rate.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Threading;
using PRIRORA.AssignerLib;
using PRIRORA.GraphicsAssignerLib;
using PRIRORA.GraphicsAssignerLib.Query;
using PRIRORA.GraphicsAssignerLib.Scopes;
using PRIRORA.MeterSlotsLib;
using PRIRORA.NetworkTypes;
using PRIRORA.Severity;
using PRIRORA.PriroraCommon.Platform.ConsoleHardwareConfiguration;
using PRIRORA.UIFramework.Assigner;
using PRIRORA.UtilsLib;

namespace PRIRORA.LiveTabletBridge.MVVM
{
    class LayerMenu : ContainerViewModel
    {
        public StripGroupAssigner StripAssigner { get; private set; }
        /// <summary>
        /// Grows only through AddBank and is never shrunk. Every read and write here takes
        /// lock(Banks), and loops work on copies so that bank callbacks run without the lock held.
        /// </summary>
        public List<BankSelectAssignerControlViewModel> Banks { get; private set; } = new List<BankSelectAssignerControlViewModel>();

        public LayerSelectionControlViewModel OverviewSelected { get; private set; }
        public List<LayerSelectionControlViewModel> TileSelected { get; private set; }

        private readonly string m_instancePrefix;
        private bool m_isMixMenuActive;

        /// <summary>
        /// Holds the id and name of each channel-type tile from the hardware configuration, filled
        /// once by BuildTileLayersAndBanks. Entry i is paired with TileSelected[i], so names are
        /// applied only when there are at least as many entries as tile selectors.
        /// </summary>
        List<Tuple<int, string>> m_configuredChanTileIdAndNames;

        private AutoEventAssignerControl m_layerMetadataControl;

        private List<LayerMetadata> m_layerMetadata;

        /// <summary>
        /// Checked on every tick. When true, the tick handler detaches itself, stops the timer and
        /// clears m_refreshTimer.
        /// </summary>
        private bool m_stopTimer;
        private DispatcherTimer m_refreshTimer;
        /// <summary>
        /// Layers per tile: one per regular of the tiles' layer regularity.
        /// </summary>
        private readonly int NumLayers = AssignerRegularityHelper.NumRegulars(AssignerRegularity.REGULAR_REGULARITY_MIXER_VIEW);
        /// <summary>
        /// Banks per layer. Both the flat bank list index and the bank id are derived from it.
        /// </summary>
        private readonly int NumBanks = 5;

        private bool m_layerMenuActive;
        public bool LayerMenuActive
        {
            get { return m_layerMenuActive; }
            private set
            {
                if (Equals(value, m_layerMenuActive)) return;
                m_layerMenuActive = value;
                OnPropertyChanged("LayerMenuActive");
            }
        }

        private bool m_layersSelected;
        public bool LayersSelected
        {
            get { return m_layersSelected; }
            private set
            {
                if (Equals(value, m_layersSelected)) return;
                m_layersSelected = value;
                OnPropertyChanged("LayersSelected");
            }
        }

        public LayerMenu(string instancePrefix)
        {
            m_instancePrefix = instancePrefix;

            // The strip count from LayerDataListener fixes how many strips the assigner pages
            // through per bank.
            StripAssigner = new StripGroupAssigner(instancePrefix, AssignerRegularity.Path, LayerDataListener.NumberOfStrips);

            // Only the overview control gets OnLayerUpdated, so only overview layer data can add
            // bank buttons.
            OverviewSelected = new LayerSelectionControlViewModel("Overview", OnOverviewSelected, AssignerRegularity.REGULAR_REGULARITY_MIXER, OnLayerUpdated);

            TileSelected = new List<LayerSelectionControlViewModel>
            {
                new LayerSelectionControlViewModel(LayerManager.s_userLayerMetadataName + " 256 ", OnTileSelected, AssignerRegularity.REGULAR_REGULARITY_MIXER_VIEW),
                new LayerSelectionControlViewModel(LayerManager.s_userLayerMetadataName + " 257 ", OnTileSelected, AssignerRegularity.REGULAR_REGULARITY_MIXER_VIEW),
                new LayerSelectionControlViewModel(LayerManager.s_userLayerMetadataName + " 258 ", OnTileSelected, AssignerRegularity.REGULAR_REGULARITY_MIXER_VIEW),
                new LayerSelectionControlViewModel(LayerManager.s_userLayerMetadataName + " 260 ", OnTileSelected, AssignerRegularity.REGULAR_REGULARITY_MIXER_VIEW),
                new LayerSelectionControlViewModel(LayerManager.s_userLayerMetadataName + " 261 ", OnTileSelected, AssignerRegularity.REGULAR_REGULARITY_MIXER_VIEW),
            };

            foreach (var layerSelectionControlViewModel in TileSelected)
            {
                AddChildren(layerSelectionControlViewModel);
            }

            // The timer runs on the application dispatcher at Background priority, so ticks and
            // bank updates happen on the UI thread at the same interval as meter updates.
            if (m_refreshTimer == null)
            {
                m_stopTimer = false;
                m_refreshTimer = new DispatcherTimer(DispatcherPriority.Background, System.Windows.Application.Current.Dispatcher);
                m_refreshTimer.Interval = TimeSpan.FromMilliseconds(MeterSlotsLib.MeterSettings.MeterUpdateMs);
                m_refreshTimer.Tick += s_refreshTimer_Tick;
                m_refreshTimer.IsEnabled = true;
            }
        }

        private static readonly SeverityTraceSource s_trace = new SeverityTraceSource("LayerMenu");

        /// <summary>
        /// Copies under the lock so callers can iterate while AddBank appends from another path
        /// without invalidating the loop.
        /// </summary>
        private List<BankSelectAssignerControlViewModel> GetCopyOfBanks()
        {
            lock (Banks)
            {
                return new List<BankSelectAssignerControlViewModel>(Banks);
            }
        }

        private int GetNumberOfBanks()
        {
            lock (Banks)
            {
                return Banks.Count;
            }
        }

        public override void Load()
        {
            base.Load();

            // Every tile control shares this scope (AUX_15, regular 1) but gets a distinct name,
            // so a prefix "X" yields "XTile0" through "XTile4".
            var scope = new AssignerScope() { Regularity = AssignerRegularity.REGULAR_REGULARITY_AUX_15, Regular = 1 };
            for (int i = 0; i < TileSelected.Count; i++)
            {
                TileSelected[i].BuildAssignerControl(scope, m_instancePrefix + "Tile" + i);
            }

            // Placed after the tile controls are built. The subscription is created only on the
            // first Load.
            ConfigureLayerMetaData();
        }

        private void s_refreshTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // Stopping happens here, on the dispatcher thread, rather than where the flag is
                // set.
                if (m_stopTimer)
                {
                    m_refreshTimer.Tick -= s_refreshTimer_Tick;
                    m_refreshTimer.Stop();
                    m_refreshTimer = null;
                }
                else
                {
                    // Null entries are skipped here, although AddBank only ever adds constructed
                    // controls.
                    foreach (var bank in GetCopyOfBanks())
                    {
                        if (bank != null)
                        {
                            bank.UpdateBankButtons();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed unless the process is set to terminate on
                // unhandled exceptions, so by default the timer keeps ticking.
                s_trace.TraceEvent(TraceEventType.Error, 0,
                    string.Format("s_refreshTimer_Tick: Encountered exception: {0}", ex));
                if (ProcessUtil.UnhandledExceptionsTerminateProcess)
                {
                    throw;
                }
            }
        }

        private void AddBank(int layerIndex, int bankIndex)
        {
            // The bank id is a 1-based flat index: layer 2, bank 3 gives 2 * 5 + 3 + 1 = 14.
            var bankCtrl = new BankSelectAssignerControlViewModel(layerIndex * NumBanks + bankIndex + 1, m_instancePrefix, layerIndex, bankIndex, OnNewBankSelected);
            lock (Banks)
            {
                Banks.Add(bankCtrl);
            }
            AddChildren(bankCtrl);
        }

        /// <summary>
        /// Every bank learns the new selection before the assigner moves, then the buttons are
        /// refreshed from the assigner's new position and the menu closes.
        /// </summary>
        public void OnNewBankSelected(int layerIndex, int bankIndex)
        {
            foreach (var bank in GetCopyOfBanks())
            {
                bank.BankSelectionChanged(layerIndex, bankIndex);
            }
            StripAssigner.GoToBank(layerIndex, bankIndex);
            UpdateBankButtons();

            CloseLayerMenu();
        }

        public void OnLayerUpdated(List<LayerData> layerData)
        {
            // Starts at the current bank count, so only the missing banks are added. Existing
            // banks are never removed. With 5 banks and 3 layers, i runs from 5 to 14, and i = 7
            // adds layer 1, bank 2. If the layer count falls, nothing changes.
            for (int i = GetNumberOfBanks(); i < layerData.Count * NumBanks; i++)
            {
                int layerIndex = i / NumBanks;
                int bankIndex = i % NumBanks;
                AddBank(layerIndex, bankIndex);
            }
        }

        public void UpdateMixMenuState(bool mixMenuActive)
        {
            m_isMixMenuActive = mixMenuActive;
        }

        /// <summary>
        /// Clears the tile and layer selection flags, then loads the overview's layer data into the
        /// assigner.
        /// </summary>
        public void OnOverviewSelected(int tileIndex, List<LayerData> layerData)
        {
            LayersSelected = false;
            foreach (var tile in TileSelected)
            {
                tile.Selected = false;
            }

            StripAssigner.LoadMetaData(layerData, m_isMixMenuActive);
            StripAssigner.RefreshActive();

            UpdateBankButtons();
        }

        public void OnTileSelected(int tileIndex, List<LayerData> layerData)
        {
            OverviewSelected.Selected = false;
            foreach (var tile in TileSelected)
            {
                // Only the tile whose UniqueIndex equals the pressed index stays selected.
                tile.Selected = tile.UniqueIndex == tileIndex;
            }

            StripAssigner.LoadMetaData(layerData, m_isMixMenuActive);
            StripAssigner.RefreshActive();

            UpdateBankButtons();

            // Tile names can only be matched once the configured channel tile list exists, which
            // may be before any metadata has arrived.
            if (m_configuredChanTileIdAndNames == null)
            {
                BuildTileLayersAndBanks();
            }
            if (m_configuredChanTileIdAndNames != null && m_configuredChanTileIdAndNames.Count >= TileSelected.Count)
            {
                for (int i = 0; i < TileSelected.Count; ++i)
                {
                    var tileItem = m_configuredChanTileIdAndNames[i];
                    // Metadata layers are 1-based, so layer slot j matches LayerRegular j + 1.
                    for (int j = 0; j < NumLayers; ++j)
                    {
                        // find the metadata for the relevant tile and layer number
                        var metaData = tileItem == null || m_layerMetadata == null ? null : m_layerMetadata.FirstOrDefault(l => l.TileId.Equals(tileItem.Item1) && l.LayerRegular.Equals(j + 1));
                        if (metaData != null)
                        {
                            TileSelected[i].SetLayerName(j, metaData.LayerName, false);
                        }
                    }
                }
            }
        }

        public void ShowMainFaders()
        {
            // With no active layer metadata, the overview is pressed and the first bank, if any
            // exists yet, is activated. Otherwise the currently selected tile is pressed again,
            // with the overview as the fallback.
            if (StripAssigner.ActiveLayerMetaData == null)
            {
                OverviewSelected.SendPress();
                BankSelectAssignerControlViewModel bankToSelect = null;
                lock (Banks)
                {
                    if (Banks.Count > 0)
                    {
                        bankToSelect = Banks[0];
                    }
                }
                if (bankToSelect != null)
                {
                    bankToSelect.ActivateThis();
                }
            }
            else
            {
                foreach (var tile in TileSelected)
                {
                    if (tile.Selected)
                    {
                        tile.SendPress();
                        StripAssigner.RefreshActive();
                        return;
                    }
                }

                OverviewSelected.SendPress();
                StripAssigner.RefreshActive();
                UpdateBankButtons();
            }
        }

        public void UpdateBankButtons()
        {
            foreach (var bank in GetCopyOfBanks())
            {
                bank.Update(StripAssigner);
            }
        }

        /// <summary>
        /// Guarded by the null check, so repeated Loads do not add a second handler or a second
        /// assignment to "LayerManager.Metadata".
        /// </summary>
        private void ConfigureLayerMetaData()
        {
            if (m_layerMetadataControl == null)
            {
                // listen for LayerMetadata events
                m_layerMetadataControl = new AutoEventAssignerControl("LayerMetadata_HelperCtrl", AssignerRegularity.REGULAR_REGULARITY_LIVE_ENGINEER_16);
                m_layerMetadataControl.DisplayChanged += LayerMetadata_OnDisplayChanged;
                Assigner.TheAssigner.AssignByName(m_layerMetadataControl, "LayerManager.Metadata", AssignerRegularity.REGULAR_REGULARITY_5);
            }            
        }

        private void LayerMetadata_OnDisplayChanged(object sender, ValueEventArgs eventArgs)
        {
            // Other event argument types are ignored. The metadata list is copied into a new list
            // before the tile list is ensured and names are applied.
            var lme = eventArgs as LayerMetadataValueEventArgs;
            if (lme != null)
            {
                m_layerMetadata = new List<LayerMetadata>(lme.Metdata);
                BuildTileLayersAndBanks();
                ApplyTileLayersToBanks();
            }
        }

        /// <summary>
        /// For each tile and each layer slot, the bank names are set first and then the layer name,
        /// using the first metadata entry whose tile id and layer number match.
        /// </summary>
        private void ApplyTileLayersToBanks()
        {
            if (m_configuredChanTileIdAndNames == null)
            {
                BuildTileLayersAndBanks();
            }
            if (m_configuredChanTileIdAndNames != null && m_configuredChanTileIdAndNames.Count >= TileSelected.Count)
            {
                for (int i = 0; i < TileSelected.Count; ++i)
                {
                    var tileItem = m_configuredChanTileIdAndNames[i];
                    for (int j = 0; j < NumLayers; ++j)
                    {
                        // find the metadata for the relevant tile and layer number
                        var metaData = tileItem == null ? null : m_layerMetadata.FirstOrDefault(l => l.TileId.Equals(tileItem.Item1) && l.LayerRegular.Equals(j + 1));
                        if (metaData != null)
                        {
                            for (int k = 0; k < metaData.Banks.Count; ++k)
                            {
                                TileSelected[i].SetBankName(j, k, metaData.Banks[k].BankName);
                            }
                            TileSelected[i].SetLayerName(j, metaData.LayerName, true);
                        }
                    }
                }
            }
        }

        private void BuildTileLayersAndBanks()
        {
            if (m_configuredChanTileIdAndNames == null)
            {
                m_configuredChanTileIdAndNames = new List<Tuple<int, string>>();
            }
            // The list is filled only while empty, so the hardware tile configuration is read once
            // and keeps its store order, restricted to channel tile types.
            if (m_configuredChanTileIdAndNames.Count == 0)
            {
                var tileConfigs = ConsoleHardwareConfigStore.GetTileConfigs().Where(tile => tile.TileType.IsChannelTileType());
                foreach (var tile in tileConfigs)
                {
                    m_configuredChanTileIdAndNames.Add(new Tuple<int, string>(tile.Id, tile.Name));
                }
            }
        }

        /// <summary>
        /// Clears only the selection flags and leaves the assigner and bank buttons unchanged.
        /// </summary>
        public void ResetLayerMenuFlags()
        {
            OverviewSelected.Selected = false;
            foreach (var tile in TileSelected)
            {
                tile.Selected = false;
            }
        }

        public void NextLayer()
        {
            StripAssigner.GoToNextLayer();
            // Bank buttons are refreshed after each layer step so their state follows the
            // assigner.
            foreach (var bank in GetCopyOfBanks())
            {
                bank.Update(StripAssigner);
            }
        }

        public void PrevLayer()
        {
            StripAssigner.GoToPrevLayer();
            foreach (var bank in GetCopyOfBanks())
            {
                bank.Update(StripAssigner);
            }
        }

        public void ShowLayersMenu()
        {
            var overviewSelectedBeforeOpen = false;

            // The overview state is sampled only when the menu was closed. If the menu is already
            // open, the flag stays false and a tile is pressed again.
            if (!LayerMenuActive)
            {
                overviewSelectedBeforeOpen = OverviewSelected.Selected;
            }

            LayerMenuActive = true;

            // When opened while the overview was selected, the menu is only marked active.
            // Otherwise the selected tile is pressed again, or the first tile if none is selected.
            if (!overviewSelectedBeforeOpen)
            {
                if (!LayersSelected)
                {
                    LayersSelected = true;
                }

                foreach (var tile in TileSelected)
                {
                    if (tile.Selected)
                    {
                        tile.SendPress();
                        return;
                    }
                }

                TileSelected[0].SendPress();
            }
        }

        public void CloseLayerMenu()
        {
            LayerMenuActive = false;
            LayersSelected = false;

            // The assigner is told the layer view closed before the bank buttons are refreshed
            // from its state.
            StripAssigner.LayerViewClosed();
            UpdateBankButtons();
        }
    }
}
