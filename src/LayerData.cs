/*
 * Splits a flat list of paths into numbered layers of five banks for the tablet, with each bank
 * holding one entry per strip. LayerDataHelper fills the LayerData and BankData objects in path
 * order and pads leftover strip slots with empty entries.
 */
using System.Collections.Generic;
using PRIRORA.GraphicsAssignerLib;
using PRIRORA.NetworkTypes;

namespace PRIRORA.LiveTabletBridge
{
    public class LayerData
    {
        public LayerData()
        {
        }

        public string LayerName;

        public int LayerRegular { get; set; }

        public List<BankData> Banks { get; set; }


    }

    
    public class BankData
    {
        public BankData()
        {
            
        }

        public int BankRegular { get; set; }

        public string BankDisplayName { get; set; }

        public List<RegularAndRegularity> Regulars { get; set; }
    }

    public static class LayerDataHelper

    {
        /// <summary>
        /// Each layer takes 5 × numStrips consecutive slots, and pathsIn must hold at least
        /// numPaths items. Layers and banks are numbered from 1. For example, numStrips 8 and
        /// numPaths 50 give layer 1 paths 0–39 and layer 2 paths 40–49 plus 30 empty slots.
        /// All-empty layers then follow until the count reaches
        /// AssignerRegularityHelper.NumRegulars(Path).
        /// </summary>
        public static void GetLayerDataFromPaths(List<RegularAndRegularity> pathsIn, int numStrips, int numPaths, out List<LayerData> layerData)
        {
            int i = 0;
            int numLayersRequired = 0;
            layerData = new List<LayerData>();

            // The i==0 term makes sure at least one layer is built even when numPaths is zero.
            while (i < numPaths || i==0 || numLayersRequired < AssignerRegularityHelper.NumRegulars(AssignerRegularity.Path))
            {
                numLayersRequired++;
                LayerData layer = new LayerData();
                layer.LayerRegular = numLayersRequired;
                layer.Banks = new List<BankData>();


                for (int bankIndex = 0; bankIndex < 5; bankIndex++)
                {
                    List<RegularAndRegularity> regulars = new List<RegularAndRegularity>();

                    for (int stripIndex = 0; stripIndex < numStrips; stripIndex++)
                    {
                        if (i < numPaths)
                        {
                            regulars.Add(new RegularAndRegularity(pathsIn[i].Regularity, pathsIn[i].Regular));
                        }
                            
                        else
                        {
                            regulars.Add(RegularAndRegularity.Empty);
                        }
                        // i also advances for padded slots, so it counts slots rather than real
                        // paths.
                        i++;
                    }
                    BankData bank = new BankData();
                    bank.BankRegular = bankIndex + 1;
                    bank.Regulars = regulars;
                    layer.Banks.Add(bank);
                }
                layerData.Add(layer);
            }
        }
    }
}
