/*
 * Builds the assigner function group for a parametric EQ effects rack, with one static method that
 * chooses a six-band or ten-band layout from the rack type. Each branch fills a main
 * EffectFunctionGroup with input toggles, one graph entry per band, and a block per band. Each
 * block is a thumb selector followed by Freq, Gain and Q entries. The outer bands carry high-pass
 * and low-pass slope choices, while separate page groups list the filter-type options for the
 * inner bands. All entries are appended through chained AddFunction calls, with the band number as
 * the last numeric argument.
 */
using PRIRORA.AssignerGroups;
using PRIRORA.NetworkTypes;
using PRIRORA.GraphicsAssignerLib;
using PRIRORA.GraphicsAssignerLib.Functions;

namespace PRIRORA.LiveTabletBridge.AssignerConfig
{
    public partial class TabletEffectsGroups : GroupBuilder
    {
        /// <summary>
        /// Builds the function group for one parametric EQ rack type. ParametricEq gets the six-band
        /// layout, and every other EffectsRackType gets the ten-band layout.
        /// </summary>
        static FunctionGroup BuildParametricEqFunctionGroup(FunctionGroupSpecifier groupSpec, EffectsRackType type)
        {
            // The id text comes from the enum name, so ParametricEq yields
            // "FxParametricEqFunctions" before ToFunctionGroupId scopes it to groupSpec; the rack
            // type is also handed to the group itself.
            EffectFunctionGroup functionGroup = new EffectFunctionGroup(groupSpec.ToFunctionGroupId("Fx" + type.ToString() + "Functions"), type);
            // Only ParametricEq is matched by name; every other EffectsRackType value falls
            // through to the default branch.
            switch (type)
            {
                case EffectsRackType.ParametricEq:
                    // The selection group shares its name with the thumb selector entries added
                    // below, and its count of 6 matches bands 1 to 6; the instance is not kept in
                    // a local.
                    new SelectionGroup("SelectSSFxParametric6EQThumb", 6, groupSpec.Regularity, groupSpec.Regular);
                    // Two In entries at band 0 come first, then Graph entries for the outer bands
                    // 1 and 6, so with the loop below the graph order is 1, 6, 2, 3, 4, 5.
                    functionGroup
                          .AddFunction("Parametric6EQIn", AssignerRegularity.global, 0, 0)
                          .AddFunction("Parametric6EQIn", AssignerRegularity.global, 0, 0)
                          .AddFunction("Parametric6EQGraph", AssignerRegularity.global, 0, 1)
                          .AddFunction("Parametric6EQGraph", AssignerRegularity.global, 0, 6);
                    for (int band = 2; band <= 5; band++)
                        functionGroup.AddFunction("Parametric6EQGraph", AssignerRegularity.global, 0, band);
                    // Each inner band gets a selector placed localOnTop with null regularity, each
                    // of Freq, Gain and Q twice with identical arguments, then an In entry at band
                    // 0; 4 bands times 9 calls gives 36 entries.
                    for (int band = 2; band <= 5; band++)
                        functionGroup
                            .AddFunction("SelectSSFxParametric6EQThumb", null, null, band, AssignerFunctionLocation.localOnTop)
                            .AddFunction("Parametric6EQFreq", AssignerRegularity.global, 0, band)
                            .AddFunction("Parametric6EQFreq", AssignerRegularity.global, 0, band)

                            .AddFunction("Parametric6EQGain", AssignerRegularity.global, 0, band)
                            .AddFunction("Parametric6EQGain", AssignerRegularity.global, 0, band)
                            .AddFunction("Parametric6EQQ", AssignerRegularity.global, 0, band)
                            .AddFunction("Parametric6EQQ", AssignerRegularity.global, 0, band)
                            .AddFunction("Parametric6EQIn", AssignerRegularity.global, 0, 0)
                            ;
                    // Band 1 gets a selector block with only a Freq entry and no Gain or Q, unlike
                    // bands 2 to 5.
                    functionGroup
                        .AddFunction("SelectSSFxParametric6EQThumb", null, null, 1, AssignerFunctionLocation.localOnTop)
                            .AddFunction("Parametric6EQFreq", AssignerRegularity.global, 0, 1)
                            .AddFunction("Parametric6EQIn", AssignerRegularity.global, 0, 0);
                    // Band 6 gets the same short block, followed by Freq for both outer bands and
                    // the slope choices, with high-pass 6 and 12 dB bound to band 1 and low-pass 6
                    // and 12 dB bound to band 6.
                    functionGroup
                        .AddFunction("SelectSSFxParametric6EQThumb", null, null, 6, AssignerFunctionLocation.localOnTop)
                        .AddFunction("Parametric6EQFreq", AssignerRegularity.global, 0, 6)
                        .AddFunction("Parametric6EQIn", AssignerRegularity.global, 0, 0)
                        .AddFunction("Parametric6EQFreq", AssignerRegularity.global, 0, 1)
                        .AddFunction("Parametric6EQFreq", AssignerRegularity.global, 0, 6)
                        .AddFunction("Parametric6EQTypeHighPass6dB", AssignerRegularity.global, 0, 1)
                        .AddFunction("Parametric6EQTypeHighPass12dB", AssignerRegularity.global, 0, 1)
                        .AddFunction("Parametric6EQTypeLowPass6dB", AssignerRegularity.global, 0, 6)
                        .AddFunction("Parametric6EQTypeLowPass12dB", AssignerRegularity.global, 0, 6);

                    // Page 1
                    EffectFunctionGroup fxParamEqFg = new EffectFunctionGroup(groupSpec.ToFunctionGroupId("FxParametric6EQFunctions.Page1"), type);
                    // The page sub-group is attached to the main group before any of its own
                    // entries are added; its id string is fixed and does not depend on type.
                    functionGroup.AddFunctionGroup(fxParamEqFg);
                    // The first loop lists the four inner-band selectors up front, and the second
                    // loop repeats a selector at the start of each band block, so each of bands 2
                    // to 5 has two selector entries on this page.
                    for (int i = 2; i <= 5; i++)
                        fxParamEqFg.AddFunction("SelectSSFxParametric6EQThumb", null, null, i, AssignerFunctionLocation.localOnTop);
                    for (int i = 2; i <= 5; i++)
                        fxParamEqFg
                            .AddFunction("SelectSSFxParametric6EQThumb", null, null, i, AssignerFunctionLocation.localOnTop)
                            .AddFunction("Parametric6EQFreq", AssignerRegularity.global, 0, i)
                            .AddFunction("Parametric6EQFreq", AssignerRegularity.global, 0, i)
                            .AddFunction("Parametric6EQGain", AssignerRegularity.global, 0, i)
                            .AddFunction("Parametric6EQGain", AssignerRegularity.global, 0, i)
                            .AddFunction("Parametric6EQQ", AssignerRegularity.global, 0, i)
                            .AddFunction("Parametric6EQQ", AssignerRegularity.global, 0, i)
                            .AddFunction("Parametric6EQIn", AssignerRegularity.global, 0, 0);
                    // Band 2, the lowest inner band, offers LowShelve among its types, along with
                    // constant-Q, parametric and a label entry.
                    fxParamEqFg
                        .AddFunction("Parametric6EQTypeLowShelve", AssignerRegularity.global, 0, 2)
                        .AddFunction("Parametric6EQTypeConstantQ", AssignerRegularity.global, 0, 2)
                        .AddFunction("Parametric6EQTypeParametric", AssignerRegularity.global, 0, 2)
                        .AddFunction("Parametric6EQTypeLabel", AssignerRegularity.global, 0, 2);
                    // Bands 3 and 4 offer Notch where the edge inner bands offer a shelf.
                    for (int band = 3; band <= 4; band++)
                        fxParamEqFg
                            .AddFunction("Parametric6EQTypeConstantQ", AssignerRegularity.global, 0, band)
                            .AddFunction("Parametric6EQTypeParametric", AssignerRegularity.global, 0, band)
                            .AddFunction("Parametric6EQTypeNotch", AssignerRegularity.global, 0, band)
                            .AddFunction("Parametric6EQTypeLabel", AssignerRegularity.global, 0, band);
                    // Band 5, the highest inner band, mirrors band 2 with HighShelve in place of
                    // LowShelve.
                    fxParamEqFg
                        .AddFunction("Parametric6EQTypeHighShelve", AssignerRegularity.global, 0, 5)
                        .AddFunction("Parametric6EQTypeConstantQ", AssignerRegularity.global, 0, 5)
                        .AddFunction("Parametric6EQTypeParametric", AssignerRegularity.global, 0, 5)
                        .AddFunction("Parametric6EQTypeLabel", AssignerRegularity.global, 0, 5);
                    break;

                default:
                    // Any non-ParametricEq type builds ten bands. The selection group count is 10,
                    // and every function name uses the "EQ" spelling, so these entries never share
                    // names with the six-band ones.
                    new SelectionGroup("SelectSSFxParametricEQThumb", 10, groupSpec.Regularity, groupSpec.Regular);
                    // The two page selectors are added with all-null arguments ahead of the band
                    // entries. Graph entries again start with the outer bands, giving the order 1,
                    // 10, then 2 through 9.
                    functionGroup
                        .AddFunction("SelectSSFxParametricEQ.Page1", null, null, null, AssignerFunctionLocation.localOnTop)
                        .AddFunction("SelectSSFxParametricEQ.Page2", null, null, null, AssignerFunctionLocation.localOnTop)
                        .AddFunction("ParametricEQIn", AssignerRegularity.global, 0, 0)
                        .AddFunction("ParametricEQIn", AssignerRegularity.global, 0, 0)
                        .AddFunction("ParametricEQGraph", AssignerRegularity.global, 0, 1)
                        .AddFunction("ParametricEQGraph", AssignerRegularity.global, 0, 10);
                    for (int band = 2; band <= 9; band++)
                        functionGroup.AddFunction("ParametricEQGraph", AssignerRegularity.global, 0, band);
                    // Bands 2 to 9 each get the nine-call block used in the six-band layout, so 8
                    // bands times 9 calls gives 72 entries.
                    for (int band = 2; band <= 9; band++)
                        functionGroup
                            .AddFunction("SelectSSFxParametricEQThumb", null, null, band, AssignerFunctionLocation.localOnTop)
                            .AddFunction("ParametricEQFreq", AssignerRegularity.global, 0, band)
                            .AddFunction("ParametricEQFreq", AssignerRegularity.global, 0, band)
                            .AddFunction("ParametricEQGain", AssignerRegularity.global, 0, band)
                            .AddFunction("ParametricEQGain", AssignerRegularity.global, 0, band)
                            .AddFunction("ParametricEQQ", AssignerRegularity.global, 0, band)
                            .AddFunction("ParametricEQQ", AssignerRegularity.global, 0, band)
                            .AddFunction("ParametricEQIn", AssignerRegularity.global, 0, 0)
                            ;
                    // As in the six-band layout, band 1 has a selector, Freq and In but no Gain or
                    // Q.
                    functionGroup
                        .AddFunction("SelectSSFxParametricEQThumb", null, null, 1, AssignerFunctionLocation.localOnTop)
                            .AddFunction("ParametricEQFreq", AssignerRegularity.global, 0, 1)
                            .AddFunction("ParametricEQIn", AssignerRegularity.global, 0, 0);
                    // Band 10 closes the outer-band entries, with low-pass slopes bound to band 10
                    // and high-pass slopes to band 1. The chain ends by attaching the group
                    // returned by GetNoFunctionGroup under the name "PageFunctions".
                    functionGroup
                        .AddFunction("SelectSSFxParametricEQThumb", null, null, 10, AssignerFunctionLocation.localOnTop)
                        .AddFunction("ParametricEQFreq", AssignerRegularity.global, 0, 10)
                        .AddFunction("ParametricEQIn", AssignerRegularity.global, 0, 0)
                        .AddFunction("ParametricEQFreq", AssignerRegularity.global, 0, 1)
                        .AddFunction("ParametricEQFreq", AssignerRegularity.global, 0, 10)
                        .AddFunction("ParametricEQTypeHighPass6dB", AssignerRegularity.global, 0, 1)
                        .AddFunction("ParametricEQTypeHighPass12dB", AssignerRegularity.global, 0, 1)
                        .AddFunction("ParametricEQTypeLowPass6dB", AssignerRegularity.global, 0, 10)
                        .AddFunction("ParametricEQTypeLowPass12dB", AssignerRegularity.global, 0, 10)
                        .AddFunctionGroup(GroupBuilder.GetNoFunctionGroup(52), "PageFunctions");

                    // Page 1
                    EffectFunctionGroup fxPar1EqFg = new EffectFunctionGroup(groupSpec.ToFunctionGroupId("FxParametricEQFunctions.Page1"), type);
                    // The page 1 id is a fixed string, so every non-ParametricEq type passes the
                    // same text to ToFunctionGroupId; only groupSpec and the type argument differ.
                    // This page covers bands 2 to 5.
                    for (int band = 2; band <= 5; band++)
                        fxPar1EqFg.AddFunction("SelectSSFxParametricEQThumb", null, null, band, AssignerFunctionLocation.localOnTop);
                    // Same structure as the six-band page: a second selector per band, paired
                    // Freq, Gain and Q entries, and an In entry at band 0.
                    for (int band = 2; band <= 5; band++)
                        fxPar1EqFg
                            .AddFunction("SelectSSFxParametricEQThumb", null, null, band, AssignerFunctionLocation.localOnTop)
                            .AddFunction("ParametricEQFreq", AssignerRegularity.global, 0, band)
                            .AddFunction("ParametricEQFreq", AssignerRegularity.global, 0, band)
                            .AddFunction("ParametricEQGain", AssignerRegularity.global, 0, band)
                            .AddFunction("ParametricEQGain", AssignerRegularity.global, 0, band)
                            .AddFunction("ParametricEQQ", AssignerRegularity.global, 0, band)
                            .AddFunction("ParametricEQQ", AssignerRegularity.global, 0, band)
                            .AddFunction("ParametricEQIn", AssignerRegularity.global, 0, 0);
                    // Band 2 is again the only band on this page with LowShelve.
                    fxPar1EqFg
                        .AddFunction("ParametricEQTypeLowShelve", AssignerRegularity.global, 0, 2)
                        .AddFunction("ParametricEQTypeConstantQ", AssignerRegularity.global, 0, 2)
                        .AddFunction("ParametricEQTypeParametric", AssignerRegularity.global, 0, 2)
                        .AddFunction("ParametricEQTypeLabel", AssignerRegularity.global, 0, 2);
                    // Bands 3 to 5 all get Notch here, one band more than the six-band page,
                    // because band 5 is not the highest inner band in this layout.
                    for (int band = 3; band <= 5; band++)
                        fxPar1EqFg
                            .AddFunction("ParametricEQTypeConstantQ", AssignerRegularity.global, 0, band)
                            .AddFunction("ParametricEQTypeParametric", AssignerRegularity.global, 0, band)
                            .AddFunction("ParametricEQTypeNotch", AssignerRegularity.global, 0, band)
                            .AddFunction("ParametricEQTypeLabel", AssignerRegularity.global, 0, band);
                    // Page 2 holds the upper inner bands under its own fixed id, built in the same
                    // way as page 1.
                    EffectFunctionGroup fxPar2EqFg = new EffectFunctionGroup(groupSpec.ToFunctionGroupId("FxParametricEQFunctions.Page2"), type);
                    // Four selector entries for bands 6 to 9 come first, and each band block below
                    // repeats its selector.
                    for (int band = 6; band <= 9; band++)
                        fxPar2EqFg.AddFunction("SelectSSFxParametricEQThumb", null, null, band, AssignerFunctionLocation.localOnTop);
                    for (int band = 6; band <= 9; band++)
                        fxPar2EqFg
                            .AddFunction("SelectSSFxParametricEQThumb", null, null, band, AssignerFunctionLocation.localOnTop)
                            .AddFunction("ParametricEQFreq", AssignerRegularity.global, 0, band)
                            .AddFunction("ParametricEQFreq", AssignerRegularity.global, 0, band)
                            .AddFunction("ParametricEQGain", AssignerRegularity.global, 0, band)
                            .AddFunction("ParametricEQGain", AssignerRegularity.global, 0, band)
                            .AddFunction("ParametricEQQ", AssignerRegularity.global, 0, band)
                            .AddFunction("ParametricEQQ", AssignerRegularity.global, 0, band)
                            .AddFunction("ParametricEQIn", AssignerRegularity.global, 0, 0);
                    // Bands 6 to 8 offer Notch, so the notch option spans bands 3 to 8 across the
                    // two pages.
                    for (int band = 6; band <= 8; band++)
                        fxPar2EqFg
                            .AddFunction("ParametricEQTypeConstantQ", AssignerRegularity.global, 0, band)
                            .AddFunction("ParametricEQTypeParametric", AssignerRegularity.global, 0, band)
                            .AddFunction("ParametricEQTypeNotch", AssignerRegularity.global, 0, band)
                            .AddFunction("ParametricEQTypeLabel", AssignerRegularity.global, 0, band);
                    // Band 9, the highest inner band, gets HighShelve. Band 10 has no type entries
                    // on either page; its only type choices are the low-pass slopes in the main
                    // group.
                    fxPar2EqFg
                        .AddFunction("ParametricEQTypeHighShelve", AssignerRegularity.global, 0, 9)
                        .AddFunction("ParametricEQTypeConstantQ", AssignerRegularity.global, 0, 9)
                        .AddFunction("ParametricEQTypeParametric", AssignerRegularity.global, 0, 9)
                        .AddFunction("ParametricEQTypeLabel", AssignerRegularity.global, 0, 9);
                    break;
            }
            // The caller receives the main group built by whichever branch ran, under the id
            // derived from the rack type name.
            return functionGroup;
        }
    }
}
