/*
 * Builds the assigner layout for two tablet effects, a de-noiser and a drawn EQ, as pairs of
 * groups. Each pair has a control group of named tablet controls and a function group of the
 * functions assigned to them. Control names join the tablet instance prefix, the effect name and a
 * control suffix, while function group ids come from the specifier alone. Each function list has
 * the same length and order as its control list, so entry n of one lines up with entry n of the
 * other. Repeated and filler function entries keep that alignment.
 */
using PRIRORA.AssignerGroups;
using PRIRORA.GraphicsAssignerLib;
using PRIRORA.GraphicsAssignerLib.Functions;
using PRIRORA.NetworkTypes;

namespace PRIRORA.LiveTabletBridge.AssignerConfig
{
    public partial class TabletEffectsGroups : GroupBuilder
    {
        /// <summary>
        /// Returns 24 controls in a fixed order: the threshold and its display, six gain and
        /// display pairs, then six range selectors and four attack and release selectors.
        /// BuildDeNoiserFunctionGroup must follow the same order.
        /// </summary>
        private static ControlGroup BuildDeNoiserControlGroup(ControlGroupSpecifier groupSpec, string tabletInstancePrefix)
        {
            // With prefix "T1" the group name is "T1FxDeNoiser" and the first control is
            // "T1FxDeNoiser.Threshold".
            string controlGroupName = tabletInstancePrefix + "FxDeNoiser";

            ControlGroup group = new ControlGroup(groupSpec.ToControlGroupId(controlGroupName), AssignerControlLocation.Center);
            group.AddControl(controlGroupName + ".Threshold")
                .AddControl(controlGroupName + ".ThresholdDisplay");
            // Gains are numbered from 1 here, giving Gain1 to Gain6, while the matching functions
            // use indexes 0 to 5.
            for (int i = 1; i <= 6; i++)
            {
                group.AddControl(controlGroupName + ".Gain" + i.ToString())
                    .AddControl(controlGroupName + ".Gain" + i.ToString() + "Display");
            }
            group.AddControl(controlGroupName + ".RangeLow")
                .AddControl(controlGroupName + ".RangeLowMid")
                .AddControl(controlGroupName + ".RangeMid")
                .AddControl(controlGroupName + ".RangeMidHigh")
                .AddControl(controlGroupName + ".RangeHigh")
                .AddControl(controlGroupName + ".RangeFull")
                .AddControl(controlGroupName + ".FastAttack")
                .AddControl(controlGroupName + ".SlowAttack")
                .AddControl(controlGroupName + ".FastRelease")
                .AddControl(controlGroupName + ".SlowRelease");
            return group;
        }

        /// <summary>
        /// Returns 24 function entries, one for each de-noiser control. Every entry is local with
        /// fixed regularity, and only the gain entries carry a nonzero index.
        /// </summary>
        private static FunctionGroup BuildDeNoiserFunctionGroup(FunctionGroupSpecifier groupSpec)
        {
            FunctionGroup group = new EffectFunctionGroup(groupSpec.ToFunctionGroupId("FxDeNoiserFunctions"), EffectsRackType.DeNoiser);
            // Need a dummy function to take up the space of the Thumb
            group.AddFunction("DeNoiserThreshold", AssignerRegularity.Fixed, 0, 0, AssignerFunctionLocation.Local)
                .AddFunction("DeNoiserThreshold", AssignerRegularity.Fixed, 0, 0, AssignerFunctionLocation.Local);
            // Each gain index is added twice, once for the gain control and once for its display,
            // so Gain1 and Gain1Display both map to DeNoiserGain index 0.
            for (int i = 0; i < 6; i ++)
            {
                group.AddFunction("DeNoiserGain", AssignerRegularity.Fixed, 0, i, AssignerFunctionLocation.Local)
                    .AddFunction("DeNoiserGain", AssignerRegularity.Fixed, 0, i, AssignerFunctionLocation.Local);
            }
            // These ten entries follow the control order exactly; for example FastAttack pairs
            // with DeNoiserAttackFast and SlowRelease with DeNoiserReleaseSlow.
            group.AddFunction("DeNoiserRangeLow", AssignerRegularity.Fixed, 0, 0, AssignerFunctionLocation.Local)
                .AddFunction("DeNoiserRangeLowMid", AssignerRegularity.Fixed, 0, 0, AssignerFunctionLocation.Local)
                .AddFunction("DeNoiserRangeMid", AssignerRegularity.Fixed, 0, 0, AssignerFunctionLocation.Local)
                .AddFunction("DeNoiserRangeMidHigh", AssignerRegularity.Fixed, 0, 0, AssignerFunctionLocation.Local)
                .AddFunction("DeNoiserRangeHigh", AssignerRegularity.Fixed, 0, 0, AssignerFunctionLocation.Local)
                .AddFunction("DeNoiserRangeFull", AssignerRegularity.Fixed, 0, 0, AssignerFunctionLocation.Local)
                .AddFunction("DeNoiserAttackFast", AssignerRegularity.Fixed, 0, 0, AssignerFunctionLocation.Local)
                .AddFunction("DeNoiserAttackSlow", AssignerRegularity.Fixed, 0, 0, AssignerFunctionLocation.Local)
                .AddFunction("DeNoiserReleaseFast", AssignerRegularity.Fixed, 0, 0, AssignerFunctionLocation.Local)
                .AddFunction("DeNoiserReleaseSlow", AssignerRegularity.Fixed, 0, 0, AssignerFunctionLocation.Local);
            return group;
        }

        /// <summary>
        /// Returns 170 controls: ten header controls, then five for each of 32 bands.
        /// </summary>
        private static ControlGroup BuildDrawEqControlGroup(ControlGroupSpecifier groupSpec, string tabletInstancePrefix)
        {
            string controlGroupName = tabletInstancePrefix + "FxDrawEQ";

            ControlGroup group = new ControlGroup(groupSpec.ToControlGroupId(controlGroupName), AssignerControlLocation.Center);
            group.AddControl(controlGroupName + ".DspUsageBar")
                .AddControl(controlGroupName + ".DspUsageLabel")
                .AddControl(controlGroupName + ".Group1Select")
                .AddControl(controlGroupName + ".Group2Select")
                .AddControl(controlGroupName + ".Group3Select")
                .AddControl(controlGroupName + ".Graph")
                .AddControl(controlGroupName + ".GainFader")
                .AddControl(controlGroupName + ".GainFaderDisplay")
                .AddControl(controlGroupName + ".SelectGainFader")
                .AddControl(controlGroupName + ".GainLabel");
            // Bands are numbered 1 to 32 in control names. Each band adds five controls in a fixed
            // order that BuildDrawEqFunctionGroup mirrors.
            for (int i = 1; i <= 32; i++)
            {
                group.AddControl(controlGroupName + ".EQGainFader" + i.ToString())
                    .AddControl(controlGroupName + ".EQGainLabel" + i.ToString())
                    .AddControl(controlGroupName + ".EQFrequencyLabel" + i.ToString())
                    .AddControl(controlGroupName + ".SelectEQGainFader" + i.ToString())
                    .AddControl(controlGroupName + ".BandIsNode" + i.ToString());
            }
            return group;
        }

        /// <summary>
        /// Returns 170 function entries, ten for the header and five for each of 32 bands, kept in
        /// step with BuildDrawEqControlGroup.
        /// </summary>
        private static FunctionGroup BuildDrawEqFunctionGroup(FunctionGroupSpecifier groupSpec)
        {
            // The chained header entries line up with the header controls. The two usage controls
            // share DrawEQBiquadUsage, the three group selectors map to global page selections 1
            // to 3, and Graph maps to DrawEQGraph. The gain fader and its display share
            // DrawEQOutputGain, and SelectGainFader and GainLabel get NoFunctionId.
            EffectFunctionGroup group = new EffectFunctionGroup(
                groupSpec.ToFunctionGroupId("FxDrawEQFunctions"), EffectsRackType.DrawEQ);
            // Builds a 32-entry selection group under the name the band loop's global thumb
            // entries use, taking its regularity settings from the specifier.
            SelectionGroup selectThumbGroup = new SelectionGroup("SelectSSFxDrawEQThumb", 32, groupSpec.Regularity, groupSpec.Regular, null);
            // Need a dummy function to take up the space of the Thumb
            group.AddFunction("DrawEQBiquadUsage", AssignerRegularity.Fixed, 0, 0, AssignerFunctionLocation.Local).AddFunction("DrawEQBiquadUsage", AssignerRegularity.Fixed, 0, 0, AssignerFunctionLocation.Local)
                .AddFunction("SelectSSFxDrawEQPage1", null, null, null, AssignerFunctionLocation.Global)
                .AddFunction("SelectSSFxDrawEQPage2", null, null, null, AssignerFunctionLocation.Global)
                .AddFunction("SelectSSFxDrawEQPage3", null, null, null, AssignerFunctionLocation.Global)
                .AddFunction("DrawEQGraph", AssignerRegularity.Fixed, 0, 0, AssignerFunctionLocation.Local)
                .AddFunction("DrawEQOutputGain", AssignerRegularity.Fixed, 0, 0, AssignerFunctionLocation.Local).AddFunction("DrawEQOutputGain", AssignerRegularity.Fixed, 0, 0, AssignerFunctionLocation.Local)
                .AddFunction(NoFunctionId).AddFunction(NoFunctionId);
            // Band i, counted from 0, maps EQGainFader and EQGainLabel numbered i+1 to DrawEQGain
            // index i. Its frequency label maps to DrawEQFreqLabel, its select control to global
            // thumb selection i+1, and BandIsNode to DrawEQBandIsNode. For i = 0 this covers the
            // controls numbered 1 and thumb 1.
            for (int i = 0; i < 32; i++)
            {
                group.AddFunction("DrawEQGain", AssignerRegularity.Fixed, 0, i, AssignerFunctionLocation.Local).AddFunction("DrawEQGain", AssignerRegularity.Fixed, 0, i, AssignerFunctionLocation.Local)
                    .AddFunction("DrawEQFreqLabel", AssignerRegularity.Fixed, 0, i, AssignerFunctionLocation.Local)
                    .AddFunction("SelectSSFxDrawEQThumb", null, null, i + 1, AssignerFunctionLocation.Global)
                    .AddFunction("DrawEQBandIsNode", AssignerRegularity.Fixed, 0, i, AssignerFunctionLocation.Local);
            }
            return group;
        }
    }
}
