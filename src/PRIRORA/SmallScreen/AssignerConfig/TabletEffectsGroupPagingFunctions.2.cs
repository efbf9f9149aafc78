using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using PRIRORA.AssignerGroups;
using PRIRORA.GraphicsAssignerLib.Functions;
using PRIRORA.NetworkTypes;

namespace PRIRORA.SmallScreen.AssignerConfig
{
    public partial class TabletEffectsGroupPagingFunctions
    {
        /// <summary>
        /// Makes the page and band selectors that the effect function groups of
        /// TabletEffectsGroups list, once for each tablet FX function group specifier. Selecting a
        /// page swaps that page's function group into the slot its effect group reserves; the
        /// pages of the graphic, draw and multi-band EQs have no slot, so their selectors only
        /// light.
        /// </summary>
        private static void BuildPageSwappingSelectionFunctions()
        {
            string[] multiBandCompBands = { "Low", "Mid", "High" };
            foreach (FunctionGroupSpecifier spec in GetFunctionGroupSpecifiers(AssignerRegularity.TABLET_FX_FUNCTION))
            {
                BuildPageSelectors(spec, "SelectSSFxGraphicEQPage", NumGraphicEqPages, null, null);
                BuildPageSelectors(spec, "SelectSSFxDrawEQPage", NumDrawEqPages, null, null);
                foreach (EffectsRackType type in MEqTypes.Values)
                    BuildPageSelectors(spec, "SelectSSFx" + type + "Page", NumMEqPages, null, null);

                BuildPageSelectors(spec, "SelectSSFxParametricEQ.Page", NumParametricEqPages,
                    "Fx" + EffectsRackType.ParametricEqTwelve + "Functions", "FxParametricEQFunctions.Page");

                // Two taps per page: the 6- and 4-tap delays have three and two pages.
                foreach (var taps in MultiTapDelayTypes.Where(t => t.Key > 2))
                    BuildPageSelectors(spec, "SelectSSFx" + taps.Value + ".Page", taps.Key / 2,
                        "Fx" + taps.Value + "Functions", "Fx" + taps.Value + "Functions.Page");

                new RadioGroupSelectionFunctions(spec.Regularity, spec.Regular, spec.Index, "FxMultiBandCompFunctions", "PerBandPanelFunctions", new[] { spec },
                    Enumerable.Range(1, NumMultiBandCompBands).Select(band => new RadioGroupSelectionFunctions.FunctionDetails(
                        "SelectMultiBandComp" + multiBandCompBands[band - 1], new[] { multiBandCompBands[band - 1] },
                        "FxMultiBandCompPerBandPanelFunctions." + band.ToString(CultureInfo.InvariantCulture))).ToArray());

                // A single-band dynamic EQ has no band to select.
                foreach (var bands in DynamicEqTypes.Where(t => t.Key > 1))
                    new SelectionGroup("Select" + bands.Value + "Band", bands.Key, spec.Regularity, spec.Regular);
            }
        }

        /// <summary>
        /// One radio set of page selectors, selectorName + page number. With an effect group name,
        /// page n swaps pageGroupName + n into that group's "PageFunctions" slot.
        /// </summary>
        private static void BuildPageSelectors(FunctionGroupSpecifier spec, string selectorName, int numPages, string effectGroupName, string pageGroupName)
        {
            var details = new List<RadioGroupSelectionFunctions.FunctionDetails>();
            for (int page = 1; page <= numPages; page++)
            {
                string number = page.ToString(CultureInfo.InvariantCulture);
                details.Add(new RadioGroupSelectionFunctions.FunctionDetails(selectorName + number, new[] { number },
                    effectGroupName == null ? new string[0] : new[] { pageGroupName + number }));
            }
            new RadioGroupSelectionFunctions(spec.Regularity, spec.Regular, spec.Index,
                effectGroupName == null ? new string[0] : new[] { effectGroupName },
                effectGroupName == null ? new string[0] : new[] { "PageFunctions" },
                new[] { spec }, details.ToArray(), LedColourType.None);
        }
    }
}
