/*
 * Subscribes at construction to query block updates for one regular and regularity, and turns each
 * QueryResult into a list of LayerData spread over a fixed strip count. The latest list is cached.
 * SendPress marks the control selected and passes the cache to the selection delegate, and each
 * later update goes to the metadata-change delegate only while the control is selected. Routed
 * paths are ordered with mixes before stems unless m_stemsFirst is set.
 */
using System.Collections.Generic;
using PRIRORA.FrontPanel.Shared.Query;
using PRIRORA.FrontPanel.Shared.Query.Patching;
using PRIRORA.GraphicsAssignerLib.Query;
using PRIRORA.NetworkTypes;
using PRIRORA.UIFramework.Assigner;
using PRIRORA.UtilsLib;

namespace PRIRORA.LiveTabletBridge.MVVM
{
    class ScreenQueryionControl :LedSwitchAssignerControlViewModel
    {
        private  LayerMetadataChangeDelegate m_onLayerMetadataChanged;
        private  ScreenQueryedDelegate m_onScreenQueryed;
        private List<LayerData> m_localData;
        private readonly int m_numStrips;
        bool m_selected;
        private readonly AssignerRegularity m_queriedRegularity;
        private readonly int m_queriedRegular;
        /// <summary>
        /// Read on every GenerateResults call, so a change takes effect on the next update or on a
        /// direct GenerateResults call.
        /// </summary>
        public bool m_stemsFirst = false;

        public delegate void LayerMetadataChangeDelegate(List<LayerData> data, AssignerRegularity functionRegularity, int indexInAux, bool isFromMainFaders);

        public delegate void ScreenQueryedDelegate(List<LayerData> metadata,
            AssignerRegularity regularity, int regular, bool isFromMainFaders);

        QueryResult m_theResult;

        public bool Selected
        {
            get { return m_selected; }
            set
            {
                if (m_selected == value) return;
                m_selected = value;
                OnPropertyChanged("Selected");
            }
        }

        public ScreenQueryionControl(RegularAndRegularity regularRegularity, LayerMetadataChangeDelegate layerMetaDelegate, int numStrips, ScreenQueryedDelegate mixSelDelegate)
        {
            m_onScreenQueryed = mixSelDelegate;
            m_onLayerMetadataChanged = layerMetaDelegate;
            m_numStrips = numStrips;

            m_queriedRegularity = regularRegularity.Regularity;
            m_queriedRegular = regularRegularity.Regular;

            // UpdateQuery is the callback for this regular and regularity. Until it delivers a
            // result, m_localData stays null.
            Singleton<TabletQueryBlockManager>.Instance.RequestQueryBlockUpdates(regularRegularity, UpdateQuery);
            
            m_selected = false;
        }

        public void SendPress()
        {
            Selected = true;
            // Before any result arrives, a press only sets Selected and no delegate is invoked.
            if (m_localData != null)
            {
                m_onScreenQueryed.Invoke(m_localData,  m_queriedRegularity, m_queriedRegular, false);
            }
        }

        internal void UpdateQuery(QueryResult queryResult)
        {
                m_theResult = queryResult;
            GenerateResults();
        }

        public void GenerateResults()
        {
            // Rebuilt from the last stored result, so calling this after changing m_stemsFirst
            // reorders the cached data without a new query.
            m_localData = GenerateQueryMetadata(m_theResult, m_numStrips,m_stemsFirst );

            if (Selected && m_localData != null & this.m_onLayerMetadataChanged != null)
            {
                m_onLayerMetadataChanged.Invoke(m_localData, m_queriedRegularity, m_queriedRegular, false);
            }
          
        }

        private static List<LayerData> GenerateQueryMetadata(QueryResult queryResult, int numStrips, bool bStemsFirst)
        {
            // A null result or a strip count of zero or less gives null, which suppresses both
            // delegates.
            if (numStrips <= 0 || queryResult == null)
            {
                return null;
            }

            // The original path count is passed alongside the reordered list. Each path lands in
            // exactly one pass, so both counts agree.
            var numPaths = queryResult.RoutedPathsIn.Count;

            var layerPaths = new List<RegularAndRegularity>();

            // stems should appear at the end for this generic view
            var stemsOrMixesFirst = bStemsFirst ? 0 : 1;

            // Each path lands in exactly one of the two passes. With m_stemsFirst false, paths
            // [MixA, StemB, MixC] become [MixA, MixC, StemB], and Stem and DryStem count alike.
            for (var pass = 0; pass < 2; pass++)
            {
                for (var i = 0; i < queryResult.RoutedPathsIn.Count; i++)
                {
                    if ((queryResult.RoutedPathsIn.Values[i].Regularity == AssignerRegularity.Stem) ||
                        (queryResult.RoutedPathsIn.Values[i].Regularity == AssignerRegularity.DryStem))
                    {
                        if (stemsOrMixesFirst == pass)
                        {
                            layerPaths.Add(queryResult.RoutedPathsIn.Values[i]);
                        }
                    }
                    else
                    {
                        if (stemsOrMixesFirst != pass)
                        {
                            layerPaths.Add(queryResult.RoutedPathsIn.Values[i]);
                        }
                    }
                }
            }


            List<LayerData> output;

            // LayerDataHelper does the split of the ordered paths into layers of numStrips.
            LayerDataHelper.GetLayerDataFromPaths(layerPaths, numStrips, numPaths, out output);

            return output;
        }
    }
}
