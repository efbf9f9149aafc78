/*
 * Builds the assigner layouts for the tablet's multi-band compressor and multi-tap delay effects.
 * The compressor builder chains function entries onto one effect function group tied to the
 * MultiBandComp rack type, nests a select-and-reset button group for each band, then adds meters
 * and a no-function group named "PerBandPanelFunctions". The delay builder derives a group name
 * from the tablet instance prefix and the rack type. It builds a primary control group of
 * page-select and mix controls and nests a "Page" group holding 20 controls for each of the Left
 * and Right channels. Every id comes from the caller's group specifier.
 */
using PRIRORA.AssignerGroups;
using PRIRORA.GraphicsAssignerLib;
using PRIRORA.NetworkTypes;
using System.Linq;

namespace PRIRORA.LiveTabletBridge.AssignerConfig
{
    /**
     * This file defines effect function groups for the Live tablet version, where all controls are on a single screen
     * and there are no control bank buttons.
     */
    public partial class TabletEffectsGroups : GroupBuilder
    {
        /// <summary>
        /// Returns the outer group, whose id is
        /// groupSpec.ToFunctionGroupId("FxMultiBandCompFunctions"); AddFunction returns the group
        /// it was called on, which is what lets the calls chain. In the calls that name a band, the
        /// fourth argument carries the band index: 0 for Low, 1 for Mid and 2 for High.
        /// </summary>
        private static FunctionGroup BuildMultiBandCompFunctionGroup(FunctionGroupSpecifier groupSpec)
        {
            // The order here fixes both the id suffix and the band index. For example, i = 1 gives
            // a "MidButtonFunctions" group holding "SelectMultiBandCompMid" and a reset with band
            // index 1.
            string[] bandNames = new string[] { "Low", "Mid", "High" };
            FunctionGroup multiBandCompFxFunctions = new EffectFunctionGroup(groupSpec.ToFunctionGroupId("FxMultiBandCompFunctions"), EffectsRackType.MultiBandComp);
            multiBandCompFxFunctions
                .AddFunction("MultiBandCompLowFreq", AssignerRegularity.Sparse, 0, 0, AssignerFunctionLocation.Secondary)
                .AddFunction("MultiBandCompLowFreq", AssignerRegularity.Sparse, 0, 0, AssignerFunctionLocation.Secondary)
                .AddFunction("MultiBandCompHighFreq", AssignerRegularity.Sparse, 0, 0, AssignerFunctionLocation.Secondary)
                .AddFunction("MultiBandCompHighFreq", AssignerRegularity.Sparse, 0, 0, AssignerFunctionLocation.Secondary)
                .AddFunction("MultiBandCompMomentaryScSolo", AssignerRegularity.Sparse, 0, 0, AssignerFunctionLocation.Secondary)
                .AddFunction("MultiBandCompUseExternalKey", AssignerRegularity.Sparse, 0, 0, AssignerFunctionLocation.Secondary);
            // Per-band button groups: select the band and reset it
            for (int i = 0; i < bandNames.Length; ++i)
            {
                // The select function passes null for regularity and both numbers and sits in the
                // primary location, while every other function in this method is sparse and
                // secondary.
                multiBandCompFxFunctions.AddFunctionGroup(
                    new EffectFunctionGroup(groupSpec.ToFunctionGroupId(bandNames[i] + "ButtonFunctions"), EffectsRackType.MultiBandComp)
                    .AddFunction("SelectMultiBandComp" + bandNames[i], null, null, null, AssignerFunctionLocation.Primary)
                    .AddFunction("MultiBandCompResetBand", AssignerRegularity.Sparse, 0, i, AssignerFunctionLocation.Secondary));
            }
            // Multi-Band Comp meter functions, two per band
            multiBandCompFxFunctions
                .AddFunction("MultiBandCompMeter", AssignerRegularity.Sparse, 0, 0, AssignerFunctionLocation.Secondary)
                .AddFunction("MultiBandCompMeter", AssignerRegularity.Sparse, 0, 0, AssignerFunctionLocation.Secondary)
                .AddFunction("MultiBandCompMeter", AssignerRegularity.Sparse, 0, 1, AssignerFunctionLocation.Secondary)
                .AddFunction("MultiBandCompMeter", AssignerRegularity.Sparse, 0, 1, AssignerFunctionLocation.Secondary)
                .AddFunction("MultiBandCompMeter", AssignerRegularity.Sparse, 0, 2, AssignerFunctionLocation.Secondary)
                .AddFunction("MultiBandCompMeter", AssignerRegularity.Sparse, 0, 2, AssignerFunctionLocation.Secondary);
            // GetNoFunctionGroup(14) is added under the name "PerBandPanelFunctions", after the
            // meters and after the three button groups.
            multiBandCompFxFunctions.AddFunctionGroup(GetNoFunctionGroup(14), "PerBandPanelFunctions");
            // Per-band "Panel" functions
            for (int i = 1; i <= bandNames.Length; ++i)
            {
                // The loop runs from 1 to 3, so the id suffixes are 1-based while the band index
                // is 0-based. For example, i = 2 gives the id
                // "FxMultiBandCompPerBandPanelFunctions.2" with bandIndex 1 (Mid) on each of its
                // 14 functions.
                int bandIndex = i - 1;
                new EffectFunctionGroup(groupSpec.ToFunctionGroupId("FxMultiBandCompPerBandPanelFunctions." + i), EffectsRackType.MultiBandComp)
                    .AddFunction("MultiBandCompThreshold", AssignerRegularity.Sparse, 0, bandIndex, AssignerFunctionLocation.Secondary)
                    .AddFunction("MultiBandCompThreshold", AssignerRegularity.Sparse, 0, bandIndex, AssignerFunctionLocation.Secondary)
                    .AddFunction("MultiBandCompRatio", AssignerRegularity.Sparse, 0, bandIndex, AssignerFunctionLocation.Secondary)
                    .AddFunction("MultiBandCompRatio", AssignerRegularity.Sparse, 0, bandIndex, AssignerFunctionLocation.Secondary)
                    .AddFunction("MultiBandCompAttack", AssignerRegularity.Sparse, 0, bandIndex, AssignerFunctionLocation.Secondary)
                    .AddFunction("MultiBandCompAttack", AssignerRegularity.Sparse, 0, bandIndex, AssignerFunctionLocation.Secondary)
                    .AddFunction("MultiBandCompRelease", AssignerRegularity.Sparse, 0, bandIndex, AssignerFunctionLocation.Secondary)
                    .AddFunction("MultiBandCompRelease", AssignerRegularity.Sparse, 0, bandIndex, AssignerFunctionLocation.Secondary)
                    .AddFunction("MultiBandCompKnee", AssignerRegularity.Sparse, 0, bandIndex, AssignerFunctionLocation.Secondary)
                    .AddFunction("MultiBandCompKnee", AssignerRegularity.Sparse, 0, bandIndex, AssignerFunctionLocation.Secondary)
                    .AddFunction("MultiBandCompMaxGR", AssignerRegularity.Sparse, 0, bandIndex, AssignerFunctionLocation.Secondary)
                    .AddFunction("MultiBandCompMaxGR", AssignerRegularity.Sparse, 0, bandIndex, AssignerFunctionLocation.Secondary)
                    .AddFunction("MultiBandCompMakeUp", AssignerRegularity.Sparse, 0, bandIndex, AssignerFunctionLocation.Secondary)
                    .AddFunction("MultiBandCompMakeUp", AssignerRegularity.Sparse, 0, bandIndex, AssignerFunctionLocation.Secondary);
            }
            // The result holds the top-level functions, the three button groups, the six meters
            // and the no-function group, in the order they were added.
            return multiBandCompFxFunctions;
        }
        /// <summary>
        /// Builds one multi-tap delay control group. Every control id starts with the group name
        /// derived below, so tablet instances with different prefixes produce distinct ids. Only
        /// the outer group is returned; the page group is reached through it.
        /// </summary>
        private static ControlGroup BuildMultiTapDelayControlGroup(ControlGroupSpecifier groupSpec, EffectsRackType type, string tabletInstancePrefix)
        {
            // The tap count in the name comes from the rack type: 6 for MultiTapDelayA, 4
            // for MultiTapDelayB, 2 for MultiTapDelayC, and 0 for any other type. For example, a prefix of
            // "T1" with a MultiTapDelayC rack gives "T1FxMulti2TapDelay".
            var groupName = tabletInstancePrefix + "FxMulti" + ((EffectsRackType.MultiTapDelayA == type) ? "6" : (EffectsRackType.MultiTapDelayB == type) ? "4" : (EffectsRackType.MultiTapDelayC == type) ? "2" : "0") + "TapDelay";
            // The outer group sits in the primary location and holds three page-select controls
            // plus a Mix control and its display, each named as groupName followed by a dot and
            // the suffix.
            ControlGroup multiDelayFxControls = new ControlGroup(groupSpec.ToControlGroupId(groupName), AssignerControlLocation.Primary)
                .AddControl(groupName + ".SelectPage1")
                .AddControl(groupName + ".SelectPage2")
                .AddControl(groupName + ".SelectPage3")
                .AddControl(groupName + ".Mix")
                .AddControl(groupName + ".MixDisplay");
            // The page group's id appends ".Page" to the group name. It is attached to the outer
            // group here, before the loop below fills it.
            ControlGroup multiDelayFxPageControls = new ControlGroup(groupSpec.ToControlGroupId(groupName + ".Page"), AssignerControlLocation.Primary);
            multiDelayFxControls.AddControlGroup(multiDelayFxPageControls);
            string[] channelNames = new string[2] { "Left", "Right" };
            // The projection yields "groupName.Left" and then "groupName.Right". Control suffixes
            // are appended with no separator, so a prefix of "T1" with a MultiTapDelayC rack gives
            // "T1FxMulti2TapDelay.LeftGain". All 20 Left controls are added before any Right
            // control, 40 in all.
            foreach (var channelName in (from x in channelNames select groupName + "." + x))
            {
                multiDelayFxPageControls
                    .AddControl(channelName + "TempoLink")
                    .AddControl(channelName + "DelayTimeTempo")
                    .AddControl(channelName + "BPM")
                    .AddControl(channelName + "NoteValue")
                    .AddControl(channelName + "Gain")
                    .AddControl(channelName + "GainDisplay")
                    .AddControl(channelName + "Delay")
                    .AddControl(channelName + "DelayDisplay")
                    .AddControl(channelName + "Feedback")
                    .AddControl(channelName + "FeedbackDisplay")
                    .AddControl(channelName + "FilterFrequency")
                    .AddControl(channelName + "FilterFrequencyDisplay")
                    .AddControl(channelName + "ModRate")
                    .AddControl(channelName + "ModRateDisplay")
                    .AddControl(channelName + "ModDepth")
                    .AddControl(channelName + "ModDepthDisplay")
                    .AddControl(channelName + "FilterTypeOff")
                    .AddControl(channelName + "FilterTypeLowPass")
                    .AddControl(channelName + "FilterTypeHighPass")
                    .AddControl(channelName + "FilterTypeBandPass");
            }
            // The caller gets the outer group, which holds the five top-level controls and the
            // nested page group.
            return multiDelayFxControls;
        }
    }
}
