/*
 * Builds the assigner layouts for two tablet effects: the multi-tap delay and multi-format
 * monitoring. BuildMultiTapDelayFunctionGroup maps a rack variant to a slot count and takes every
 * function id from the variant's enum name. It fills a top-level group with selector or empty
 * positions, two Mix entries, and per-page groups of twenty parameter entries for each delay slot.
 * BuildMultiFormatMonitoringControlGroup joins the tablet instance prefix, the effect name and
 * fixed control names, and expands the indexed filter-order and leg-mute controls in loops.
 * Neither method keeps state between calls; each builds a new group from its arguments.
 */
using System;
using System.Text;

using PRIRORA.AssignerGroups;
using PRIRORA.GraphicsAssignerLib;
using PRIRORA.NetworkTypes;

namespace PRIRORA.LiveTabletBridge.AssignerConfig
{
    public partial class TabletEffectsGroups : GroupBuilder
    {
        /// <summary>
        /// Returns the function group for one multi-tap delay variant. groupSpec turns the base and
        /// per-page names into group ids, and type chooses both the slot count and the id prefix. A
        /// slot count of 2 takes a single nested page. Any other count takes page selector entries,
        /// a PageFunctions group, and a page group for every two slots.
        /// </summary>
        private static FunctionGroup BuildMultiTapDelayFunctionGroup(FunctionGroupSpecifier groupSpec, EffectsRackType type)
        {
            // Stays 0 for any rack type outside the three cases below. A count of 0 reaches the
            // else branch with zero pages, so only the two selectors, the empty third position,
            // the Mix pair and PageFunctions are produced.
            int slotCount = 0;

            // MultiTapDelay.SlotCount is always 6 call to SLATE_Effects but on GUI it is rendered as 3/2/1 so doing the same mapping here
            switch(type)
            {
                // Variant A gets six slots, which the else branch splits into three pages of two.
                case EffectsRackType.MultiTapDelayA:
                    slotCount = 6;
                    break;
                // Variant B gets four slots, which become two pages of two.
                case EffectsRackType.MultiTapDelayB:
                    slotCount = 4;
                    break;
                case EffectsRackType.MultiTapDelayC:
                    slotCount = 2;
                    break;
            }

            // Every function id starts with the enum name, for example "MultiTapDelayAMix" and
            // "MultiTapDelayADelayTime".
            var functionPrefix = type.ToString();

            // Create the basic function group on group spec.
            EffectFunctionGroup functionGroup = new EffectFunctionGroup(groupSpec.ToFunctionGroupId("Fx" + functionPrefix + "Functions"), type, null);

            // With only two slots there is no page to choose, so the three leading positions are
            // filled with NoFunctionId and both slots go into one Page1 group.
            if (slotCount == 2)
            {
                // Page 0 always holds the Mix.
                functionGroup.AddFunction(NoFunctionId)
                    .AddFunction(NoFunctionId)
                    .AddFunction(NoFunctionId)
                    .AddFunction(functionPrefix + "Mix", AssignerRegularity.Encoder, 0, 0, AssignerFunctionLocation.Page1)
                    .AddFunction(functionPrefix + "Mix", AssignerRegularity.Encoder, 0, 0, AssignerFunctionLocation.Page1);

                // Page 1.
                EffectFunctionGroup page1Group = new EffectFunctionGroup(groupSpec.ToFunctionGroupId("Fx" + functionPrefix + "Functions.Page1"), type, null);
                // Page1 is nested directly under the top-level group, and this branch adds no
                // PageFunctions group, unlike the multi-page branch.
                functionGroup.AddFunctionGroup(page1Group);

                // i is the delay slot number, 1 and 2, and is passed as the slot argument of each
                // parameter entry, while the Mix entries above pass 0.
                for (int i = 1; i <= 2; i++)
                {
                    // Each slot adds twenty entries: one each for TempoLink and NoteValue, a pair
                    // for each of seven continuous parameters (DelayTime, Gain, DspDelayTime,
                    // Feedback, FilterFrequency, ModRate, ModDepth), and four filter type choices.
                    // Two slots therefore give 40 entries on the page.
                    page1Group.AddFunction(functionPrefix + "TempoLink", AssignerRegularity.Encoder, 0, i, AssignerFunctionLocation.Page1)
                        .AddFunction(functionPrefix + "DelayTime", AssignerRegularity.Encoder, 0, i, AssignerFunctionLocation.Page1)
                        .AddFunction(functionPrefix + "DelayTime", AssignerRegularity.Encoder, 0, i, AssignerFunctionLocation.Page1)
                        .AddFunction(functionPrefix + "NoteValue", AssignerRegularity.Encoder, 0, i, AssignerFunctionLocation.Page1)
                        .AddFunction(functionPrefix + "Gain", AssignerRegularity.Encoder, 0, i, AssignerFunctionLocation.Page1)
                        .AddFunction(functionPrefix + "Gain", AssignerRegularity.Encoder, 0, i, AssignerFunctionLocation.Page1)
                        .AddFunction(functionPrefix + "DspDelayTime", AssignerRegularity.Encoder, 0, i, AssignerFunctionLocation.Page1)
                        .AddFunction(functionPrefix + "DspDelayTime", AssignerRegularity.Encoder, 0, i, AssignerFunctionLocation.Page1)
                        .AddFunction(functionPrefix + "Feedback", AssignerRegularity.Encoder, 0, i, AssignerFunctionLocation.Page1)
                        .AddFunction(functionPrefix + "Feedback", AssignerRegularity.Encoder, 0, i, AssignerFunctionLocation.Page1)
                        .AddFunction(functionPrefix + "FilterFrequency", AssignerRegularity.Encoder, 0, i, AssignerFunctionLocation.Page1)
                        .AddFunction(functionPrefix + "FilterFrequency", AssignerRegularity.Encoder, 0, i, AssignerFunctionLocation.Page1)
                        .AddFunction(functionPrefix + "ModRate", AssignerRegularity.Encoder, 0, i, AssignerFunctionLocation.Page1)
                        .AddFunction(functionPrefix + "ModRate", AssignerRegularity.Encoder, 0, i, AssignerFunctionLocation.Page1)
                        .AddFunction(functionPrefix + "ModDepth", AssignerRegularity.Encoder, 0, i, AssignerFunctionLocation.Page1)
                        .AddFunction(functionPrefix + "ModDepth", AssignerRegularity.Encoder, 0, i, AssignerFunctionLocation.Page1)
                        .AddFunction(functionPrefix + "FilterTypeOff", AssignerRegularity.Encoder, 0, i, AssignerFunctionLocation.Page1)
                        .AddFunction(functionPrefix + "FilterTypeLowPass", AssignerRegularity.Encoder, 0, i, AssignerFunctionLocation.Page1)
                        .AddFunction(functionPrefix + "FilterTypeHighPass", AssignerRegularity.Encoder, 0, i, AssignerFunctionLocation.Page1)
                        .AddFunction(functionPrefix + "FilterTypeBandPass", AssignerRegularity.Encoder, 0, i, AssignerFunctionLocation.Page1);
                }
            }
            else
            {
                // Multi tap?
                int numPages = (slotCount / 2);

                // numPages is 3 for A (6 / 2) and 2 for B (4 / 2). Only A needs a third selector,
                // and B fills that position with NoFunctionId, so in both layouts Mix starts at
                // the fourth position and PageFunctions follows it.
                if (numPages > 2)
                {
                    // Index 0.
                    // SelectSSFxMultiTapDelayA.Page1  6.
                    // SelectSSFxMultiTapDelayA.Page2  6.
                    // SelectSSFxMultiTapDelayA.Page3  6.
                    // MultiTapDelayAMix
                    // MultiTapDelayAMix
                    // PageFunctions

                    // In this scenario we have three pages of two slots each.
                    functionGroup.AddFunction("SelectSSFx" + functionPrefix + ".Page1")
                        .AddFunction("SelectSSFx" + functionPrefix + ".Page2")
                        .AddFunction("SelectSSFx" + functionPrefix + ".Page3");
                }
                else
                {
                    // SelectSSFxMultiTapDelayB.Page1  4.
                    // SelectSSFxMultiTapDelayB.Page2  4.
                    // MultiTapDelayBMix
                    // MultiTapDelayBMix
                    // PageFunctions
                    functionGroup.AddFunction("SelectSSFx" + functionPrefix + ".Page1")
                        .AddFunction("SelectSSFx" + functionPrefix + ".Page2")
                        .AddFunction(NoFunctionId);
                }

                // Mix is added twice with slot argument 0, after the three leading positions, for
                // both the two-page and three-page layouts.
                functionGroup.AddFunction(functionPrefix + "Mix", AssignerRegularity.Encoder, 0, 0, AssignerFunctionLocation.Page1)
                    .AddFunction(functionPrefix + "Mix", AssignerRegularity.Encoder, 0, 0, AssignerFunctionLocation.Page1);

                // The page functions slot holds a group of NoFunction entries.
                functionGroup.AddFunctionGroup(GetNoFunctionGroup(40), "PageFunctions");

                // Pages are numbered from 1, and each page's name adds ".Page" and the number to
                // the base name before ToFunctionGroupId. For example, A's second page is
                // "FxMultiTapDelayAFunctions.Page2".
                for (int page = 1; page <= numPages; page++)
                {
                    // A new group is created for every page, so no entries are shared between
                    // pages.
                    EffectFunctionGroup pageGroup = new EffectFunctionGroup(groupSpec.ToFunctionGroupId("Fx" + functionPrefix + "Functions.Page" + page.ToString()), type, null);
                    // Each page holds exactly two slots, which matches slotCount / 2 pages.
                    for (int slot = 1; slot <= 2; slot++)
                    {
                        // Maps the page and local slot to the rack-wide slot. Page 1 gives slots 1
                        // and 2, and page 3 slot 2 gives (3 - 1) * 2 + 2 = 6. A therefore covers
                        // slots 1 to 6 and B slots 1 to 4.
                        var fxSlot = (((page - 1) * 2) + slot);

                        // Uses the same twenty-entry sequence per slot as the single-page branch,
                        // giving 40 entries per page. That is the same count passed to
                        // GetNoFunctionGroup for PageFunctions.
                        pageGroup.AddFunction(functionPrefix + "TempoLink", AssignerRegularity.Encoder, 0, fxSlot, AssignerFunctionLocation.Page1)
                            .AddFunction(functionPrefix + "DelayTime", AssignerRegularity.Encoder, 0, fxSlot, AssignerFunctionLocation.Page1)
                            .AddFunction(functionPrefix + "DelayTime", AssignerRegularity.Encoder, 0, fxSlot, AssignerFunctionLocation.Page1)
                            .AddFunction(functionPrefix + "NoteValue", AssignerRegularity.Encoder, 0, fxSlot, AssignerFunctionLocation.Page1)
                            .AddFunction(functionPrefix + "Gain", AssignerRegularity.Encoder, 0, fxSlot, AssignerFunctionLocation.Page1)
                            .AddFunction(functionPrefix + "Gain", AssignerRegularity.Encoder, 0, fxSlot, AssignerFunctionLocation.Page1)
                            .AddFunction(functionPrefix + "DspDelayTime", AssignerRegularity.Encoder, 0, fxSlot, AssignerFunctionLocation.Page1)
                            .AddFunction(functionPrefix + "DspDelayTime", AssignerRegularity.Encoder, 0, fxSlot, AssignerFunctionLocation.Page1)
                            .AddFunction(functionPrefix + "Feedback", AssignerRegularity.Encoder, 0, fxSlot, AssignerFunctionLocation.Page1)
                            .AddFunction(functionPrefix + "Feedback", AssignerRegularity.Encoder, 0, fxSlot, AssignerFunctionLocation.Page1)
                            .AddFunction(functionPrefix + "FilterFrequency", AssignerRegularity.Encoder, 0, fxSlot, AssignerFunctionLocation.Page1)
                            .AddFunction(functionPrefix + "FilterFrequency", AssignerRegularity.Encoder, 0, fxSlot, AssignerFunctionLocation.Page1)
                            .AddFunction(functionPrefix + "ModRate", AssignerRegularity.Encoder, 0, fxSlot, AssignerFunctionLocation.Page1)
                            .AddFunction(functionPrefix + "ModRate", AssignerRegularity.Encoder, 0, fxSlot, AssignerFunctionLocation.Page1)
                            .AddFunction(functionPrefix + "ModDepth", AssignerRegularity.Encoder, 0, fxSlot, AssignerFunctionLocation.Page1)
                            .AddFunction(functionPrefix + "ModDepth", AssignerRegularity.Encoder, 0, fxSlot, AssignerFunctionLocation.Page1)
                            .AddFunction(functionPrefix + "FilterTypeOff", AssignerRegularity.Encoder, 0, fxSlot, AssignerFunctionLocation.Page1)
                            .AddFunction(functionPrefix + "FilterTypeLowPass", AssignerRegularity.Encoder, 0, fxSlot, AssignerFunctionLocation.Page1)
                            .AddFunction(functionPrefix + "FilterTypeHighPass", AssignerRegularity.Encoder, 0, fxSlot, AssignerFunctionLocation.Page1)
                            .AddFunction(functionPrefix + "FilterTypeBandPass", AssignerRegularity.Encoder, 0, fxSlot, AssignerFunctionLocation.Page1);
                    }
                }
            }

            // In every branch the top-level group starts with three selector or NoFunctionId
            // positions, followed by the two Mix entries.
            return functionGroup;
        }

        /// <summary>
        /// Returns the control group for one tablet instance's multi-format monitoring section. The
        /// group id comes from the combined prefix alone. Every control id is that prefix, a dot
        /// and the control name, with an index added for the repeated controls.
        /// </summary>
        private static ControlGroup BuildMultiFormatMonitoringControlGroup(ControlGroupSpecifier groupSpec, string tabletInstancePrefix)
        {
            // With an instance prefix of "T1", the ids read "T1FxMultiFormatMonitoring.MonoState",
            // "T1FxMultiFormatMonitoring.MuteLeg.5" and so on.
            string prefix = tabletInstancePrefix + "FxMultiFormatMonitoring";
            // The chain adds seventeen fixed controls for mono, invert, left-right reverse,
            // fold-down and bass management, in the order written. The loops below add the indexed
            // controls after them.
            var multiFormatMonitoringCG = new ControlGroup(groupSpec.ToControlGroupId(prefix), AssignerControlLocation.Page1)
                .AddControl(prefix + ".MonoState")
                .AddControl(prefix + ".InvertLeft")
                // Left virtual.
                .AddControl(prefix + ".MonoFromLeft")
                // Right virtual.
                .AddControl(prefix + ".MonoFromRight")
                // Left and right virtual.
                .AddControl(prefix + ".MonoFromLeftAndRight")
                // Virtual .. to Left.
                .AddControl(prefix + ".MonoToLeft")
                // Virtual .. to Right.
                .AddControl(prefix + ".MonoToRight")
                // Virtual .. to Left and right.
                .AddControl(prefix + ".MonoToLeftAndRight")
                // Reverse LR
                .AddControl(prefix + ".LeftRightReverse")
                // Main fold down ON/OFF
                .AddControl(prefix + ".MainFolddown")
                // Alternate fold down ON/OFF
                .AddControl(prefix + ".AlternateFolddown")
                // Which fold down is active?
                .AddControl(prefix + ".FolddownState")
                // Bass management
                .AddControl(prefix + ".BassManagementState")
                .AddControl(prefix + ".BassManagementCrossoverFreq")
                .AddControl(prefix + ".BassManagementCrossoverFreqLabel")
                .AddControl(prefix + ".BassManagementLevel")
                .AddControl(prefix + ".BassManagementLevelLabel");

            // Adds three high-pass order controls with suffixes ".0" to ".2", after the bass
            // management level label.
            for (int i = 0; i < 3; i++)
            {
                // The index is added to the string directly, so the suffixes have no padding:
                // ".BassManagementHpOrder.0", ".1" and ".2".
                multiFormatMonitoringCG.AddControl(prefix + ".BassManagementHpOrder." + i);
            }

            // Adds three low-pass order controls the same way, right after the high-pass ones.
            for (int i = 0; i < 3; i++)
            {
                multiFormatMonitoringCG.AddControl(prefix + ".BassManagementLpOrder." + i);
            }

            // Mute and Solo come after the six filter-order controls and before the leg mutes.
            multiFormatMonitoringCG.AddControl(prefix + ".Mute")
                // Mute button brightness driven by this.
                // Solo button brightness driven by this.
                .AddControl(prefix + ".Solo");

            // Regular button leg mutes.
            for (int i = 0; i < 6; i++)
            {
                // Adds six leg mute ids, ".MuteLeg.0" to ".MuteLeg.5", which brings the group to
                // 31 controls: 17 fixed, 6 filter order, Mute, Solo and 6 leg mutes.
                multiFormatMonitoringCG.AddControl(prefix + ".MuteLeg." + i);
            }

            // The group is returned with all 31 controls already added.
            return multiFormatMonitoringCG;
        }
    }
}
