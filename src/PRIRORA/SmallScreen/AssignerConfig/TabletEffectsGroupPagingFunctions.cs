/*
 * A group builder that adds no control or function groups of its own. It only creates the tablet's
 * effects page and band selection functions. BuildSelectionFunctions runs that build once for all
 * instances, using a static flag. For each tablet FX function group specifier it creates radio
 * sets of page selectors, a band radio set for the multi-band compressor and band selection groups
 * for the dynamic EQs. The dictionaries below decide which delay and dynamic EQ selectors exist
 * and how many pages or bands each gets.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using PRIRORA.AssignerGroups;
using PRIRORA.GraphicsAssignerLib.Functions;
using PRIRORA.NetworkTypes;
using LiveTabletBridge;
using PRIRORA.FrontPanel.Shared;
using PRIRORA.UtilsLib;

namespace PRIRORA.SmallScreen.AssignerConfig
{
    public partial class TabletEffectsGroupPagingFunctions : PRIRORA.AssignerGroups.GroupBuilder
    {
        public const int NumGraphicEqPages = 3;
        public const int NumMEqPages = 3;
        public const int NumDrawEqPages = 3;
        public const int NumParametricEqPages = 2;
        public const int NumMultiBandCompBands = 3;

        /// <summary>
        /// The key is the band count passed to SelectionGroup. Shelf gives
        /// "SelectDynamicEqShelfBand" with 4 bands, and Split (key 1) is filtered out, so it gets
        /// no selector.
        /// </summary>
        public static  readonly Dictionary<int, EffectsRackType> DynamicEqTypes = new Dictionary<int, EffectsRackType>
                                                                       {
                                                                            {4, EffectsRackType.DynamicEqShelf},
                                                                            {2, EffectsRackType.DynamicEqPeak},
                                                                            {1, EffectsRackType.DynamicEqSplit}
                                                                        }; 

        /// <summary>
        /// Only the values are used here: each type gets NumMEqPages page selectors.
        /// </summary>
        public static  readonly Dictionary<int, EffectsRackType> MEqTypes = new Dictionary<int, EffectsRackType>
                                                                       {
                                                                            {8, EffectsRackType.MEqASuperMix},
                                                                            {16, EffectsRackType.MEqCStudioRack},
                                                                            {24, EffectsRackType.MEqDJM900}
                                                                        }; 

        /// <summary>
        /// The key is the tap count, and the page count is key / 2, so 6 taps give 3 pages. The
        /// 2-tap delay C is filtered out and gets no page selectors.
        /// </summary>
        public static readonly Dictionary<int, EffectsRackType> MultiTapDelayTypes = new Dictionary<int, EffectsRackType>
                                                                                    {
                                                                                        {2, EffectsRackType.MultiTapDelayC},
                                                                                        {4, EffectsRackType.MultiTapDelayB},
                                                                                        {6, EffectsRackType.MultiTapDelayA}
                                                                                    };

        public TabletEffectsGroupPagingFunctions(){}

        /// <summary>
        /// Static, so a second builder instance skips the build. The flag is set before the build
        /// starts, so a build that throws is not retried.
        /// </summary>
        private static bool s_functionsCreated = false;

        #region Protected Methods

        /// <summary>
        /// Both overrides are empty: this builder contributes only selection functions.
        /// </summary>
        protected override void BuildControlGroups()
        {}

        protected override void BuildFunctionGroups()
        {}

        protected override void BuildSelectionFunctions()
        {
            if (!s_functionsCreated)
            {
                s_functionsCreated = true;
                BuildPageSwappingSelectionFunctions();
            }   
        }

        /// <summary>
        /// Makes the page and band selectors that the effect function groups of
        /// TabletEffectsGroups list, once for each tablet FX function group specifier. Selecting a
        /// page swaps that page's function group into the slot its effect group reserves; the
        /// pages of the graphic, draw and multi-band EQs have no slot, so their selectors only
        /// light.
        /// </summary>
        private static void BuildPageSwappingSelectionFunctions()
        {
            // Indexed with band - 1 below, so band 1 is Low and band 3 is High. Its length must
            // match NumMultiBandCompBands.
            string[] multiBandCompBands = { "Low", "Mid", "High" };
            foreach (var spec in GetFunctionGroupSpecifiers(AssignerRegularity.TABLET_FX_FUNCTION))
            {
                // With a null effect group the selectors swap nothing; they only form a lit radio
                // set.
                BuildPageSelectors(spec, "SelectSSFxGraphicEQPage", NumGraphicEqPages, null, null);
                BuildPageSelectors(spec, "SelectSSFxDrawEQPage", NumDrawEqPages, null, null);
                foreach (var type in MEqTypes.Values)
                {
                    // Concatenating an enum uses its member name, giving for example
                    // "SelectSSFxMEqASuperMixPage1".
                    BuildPageSelectors(spec, "SelectSSFx" + type + "Page", NumMEqPages, null, null);
                }

                // The effect group is "FxParametricEqTwelveFunctions", and page n swaps in
                // "FxParametricEQFunctions.Page" + n. Note the dot before "Page" in this selector
                // name.
                BuildPageSelectors(spec, "SelectSSFxParametricEQ.Page", NumParametricEqPages,
                    "Fx" + EffectsRackType.ParametricEqTwelve + "Functions", "FxParametricEQFunctions.Page");

                // Two taps per page: the 6- and 4-tap delays have three and two pages.
                foreach (var taps in MultiTapDelayTypes.Where(t => t.Key > 2))
                {
                    // For 6 taps (MultiTapDelayA) this gives "SelectSSFxMultiTapDelayA.Page1" to
                    // "Page3", which swap in "FxMultiTapDelayAFunctions.Page1" to "Page3".
                    BuildPageSelectors(spec, "SelectSSFx" + taps.Value + ".Page", taps.Key / 2,
                        "Fx" + taps.Value + "Functions", "Fx" + taps.Value + "Functions.Page");
                }

                // Band n gets the selector "SelectMultiBandComp" plus its name, so band 2 is
                // "SelectMultiBandCompMid". It swaps "FxMultiBandCompPerBandPanelFunctions.2" into
                // the PerBandPanelFunctions slot of FxMultiBandCompFunctions, and no LED colour is
                // passed.
                new RadioGroupSelectionFunctions(spec.Regularity, spec.Regular, spec.Index, "FxMultiBandCompFunctions", "PerBandPanelFunctions", new[] { spec },
                    Enumerable.Range(1, NumMultiBandCompBands).Select(band => new RadioGroupSelectionFunctions.FunctionDetails(
                        "SelectMultiBandComp" + multiBandCompBands[band - 1], new[] { multiBandCompBands[band - 1] },
                        "FxMultiBandCompPerBandPanelFunctions." + band.ToString(CultureInfo.InvariantCulture))).ToArray());

                // A single-band dynamic EQ has no band to select.
                foreach (var bands in DynamicEqTypes.Where(t => t.Key > 1))
                {
                    // The object is created only for what its constructor does; no reference is
                    // kept.
                    new SelectionGroup("Select" + bands.Value + "Band", bands.Key, spec.Regularity, spec.Regular);
                }
            }
        }

        /// <summary>
        /// One radio set of page selectors, selectorName + page number. With an effect group name,
        /// page n swaps pageGroupName + n into that group's "PageFunctions" slot.
        /// </summary>
        private static void BuildPageSelectors(FunctionGroupSpecifier spec, string selectorName, int numPages, string effectGroupName, string pageGroupName)
        {
            // An empty array when there is no effect group, which leaves both the group list and
            // the slot list below empty.
            string[] effectGroups = effectGroupName == null ? new string[0] : new[] { effectGroupName };
            var details = new List<RadioGroupSelectionFunctions.FunctionDetails>();
            // Pages are numbered from 1; a numPages of 0 or less still creates a radio set, but
            // with no selectors.
            for (int page = 1; page <= numPages; page++)
            {
                // Invariant culture keeps the generated names the same on every locale.
                string number = page.ToString(CultureInfo.InvariantCulture);
                // The lambda ignores its argument, so each selector gets one swap target per
                // effect group: none or one.
                details.Add(new RadioGroupSelectionFunctions.FunctionDetails(selectorName + number, new[] { number },
                    effectGroups.Select(group => pageGroupName + number).ToArray()));
            }
            // The slot list parallels effectGroups, with one "PageFunctions" entry per group, and
            // the selectors use no LED colour.
            new RadioGroupSelectionFunctions(spec.Regularity, spec.Regular, spec.Index,
                effectGroups, effectGroups.Select(group => "PageFunctions").ToArray(),
                new[] { spec }, details.ToArray(), LedColourType.None);
        }

        #endregion
    }
}
