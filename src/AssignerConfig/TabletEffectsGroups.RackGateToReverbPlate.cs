/*
 * Builds three pairs of assigner groups, one pair per effect: a rack gate, a gated reverb and a
 * plate reverb. Each pair has a control group, which lists named controls placed on the local
 * control screen, and an effect function group, which lists function names tied to one
 * EffectsRackType. Control names carry a caller-supplied prefix, so a different prefix yields
 * differently named controls, while function group names are fixed strings. Within each pair the
 * two lists have the same length and match entry by entry, so they must be edited together. The
 * methods are static, share no state and can run in any order.
 */
using PRIRORA.AssignerGroups;
using PRIRORA.GraphicsAssignerLib;
using PRIRORA.NetworkTypes;

namespace PRIRORA.LiveTabletBridge.AssignerConfig
{
    public partial class TabletEffectsGroups : GroupBuilder
    {
        /// <summary>
        /// Returns a new control group of 23 gate controls, in the order that
        /// BuildRackGateFunctionGroup mirrors. Each call creates a fresh ControlGroup, so callers
        /// building several tablets get independent groups.
        /// </summary>
        private static ControlGroup BuildRackGateControlGroup(ControlGroupSpecifier groupSpec, string tabletInstancePrefix)
        {
            // The prefix is joined with no separator and the control suffix follows a dot. A
            // prefix of "T1" gives the group name "T1FxRackGate" and controls such as
            // "T1FxRackGate.Threshold". Because this is C# string concatenation, a null prefix
            // acts like an empty one and leaves "FxRackGate".
            string groupName = tabletInstancePrefix + "FxRackGate";
            // Most settings appear as a value control followed by its Display control, for example
            // Threshold then ThresholdDisplay. The metering and switch controls appear alone. Keep
            // this order in step with the function list, because the two lists match position by
            // position.
            return new ControlGroup(groupSpec.ToControlGroupId(groupName), AssignerControlLocation.LocalControlScreen)
                .AddControl(groupName + ".RMSMode")
                .AddControl(groupName + ".PeakMode")
                .AddControl(groupName + ".TrafficLightMeter")
                .AddControl(groupName + ".TrafficLightMeterIn")
                .AddControl(groupName + ".FiltersIn")
                .AddControl(groupName + ".SideChainSolo")
                .AddControl(groupName + ".ExternalSideChain")
                .AddControl(groupName + ".Threshold")
                .AddControl(groupName + ".ThresholdDisplay")
                .AddControl(groupName + ".Range")
                .AddControl(groupName + ".RangeDisplay")
                .AddControl(groupName + ".HpfFreq")
                .AddControl(groupName + ".HpfFreqDisplay")
                .AddControl(groupName + ".LpfFreq")
                .AddControl(groupName + ".LpfFreqDisplay")
                .AddControl(groupName + ".Attack")
                .AddControl(groupName + ".AttackDisplay")
                .AddControl(groupName + ".Release")
                .AddControl(groupName + ".ReleaseDisplay")
                .AddControl(groupName + ".Hold")
                .AddControl(groupName + ".HoldDisplay")
                .AddControl(groupName + ".TabletGateMeter")
                .AddControl(groupName + ".DuckMode");
        }

        /// <summary>
        /// Returns the gate's function group, with one function per control in
        /// BuildRackGateControlGroup and in the same order, 23 entries in total. It takes no tablet
        /// prefix, so every caller passes the same "FxRackGateFunctions" name to ToFunctionGroupId.
        /// </summary>
        private static FunctionGroup BuildRackGateFunctionGroup(FunctionGroupSpecifier groupSpec)
        {
            // The repeated names are deliberate pairs. Each value/Display control pair faces the
            // same function twice, for example Threshold and ThresholdDisplay both face
            // RackGateThreshold. RackGateStatusMeter appears in the third and the second-to-last
            // position, facing TrafficLightMeter and TabletGateMeter. Every entry uses
            // ByInterval_10, two zero arguments and GlobalFunction, so changing one entry's
            // settings does not follow from the others.
            return new EffectFunctionGroup(groupSpec.ToFunctionGroupId("FxRackGateFunctions"), EffectsRackType.Gate)
                .AddFunction("RackGateLevelModeRMS",
                    AssignerRegularity.ByInterval_10,
                    0,
                    0,
                    AssignerFunctionLocation.GlobalFunction)
                .AddFunction("RackGateLevelModePeak",
                    AssignerRegularity.ByInterval_10,
                    0,
                    0,
                    AssignerFunctionLocation.GlobalFunction)
                .AddFunction("RackGateStatusMeter",
                    AssignerRegularity.ByInterval_10,
                    0,
                    0,
                    AssignerFunctionLocation.GlobalFunction)
                .AddFunction("RackGateIn",
                    AssignerRegularity.ByInterval_10,
                    0,
                    0,
                    AssignerFunctionLocation.GlobalFunction)
                .AddFunction("RackGateFiltersIn",
                    AssignerRegularity.ByInterval_10,
                    0,
                    0,
                    AssignerFunctionLocation.GlobalFunction)
                .AddFunction("RackGateMomentaryScSolo",
                    AssignerRegularity.ByInterval_10,
                    0,
                    0,
                    AssignerFunctionLocation.GlobalFunction)
                .AddFunction("RackGateExternalSidechain",
                    AssignerRegularity.ByInterval_10,
                    0,
                    0,
                    AssignerFunctionLocation.GlobalFunction)
                .AddFunction("RackGateThreshold",
                    AssignerRegularity.ByInterval_10,
                    0,
                    0,
                    AssignerFunctionLocation.GlobalFunction)
                  .AddFunction("RackGateThreshold",
                    AssignerRegularity.ByInterval_10,
                    0,
                    0,
                    AssignerFunctionLocation.GlobalFunction)
                 .AddFunction("RackGateRange",
                    AssignerRegularity.ByInterval_10,
                    0,
                    0,
                    AssignerFunctionLocation.GlobalFunction)
                  .AddFunction("RackGateRange",
                    AssignerRegularity.ByInterval_10,
                    0,
                    0,
                    AssignerFunctionLocation.GlobalFunction)
                .AddFunction("RackGateHpfFreq",
                    AssignerRegularity.ByInterval_10,
                    0,
                    0,
                    AssignerFunctionLocation.GlobalFunction)
                  .AddFunction("RackGateHpfFreq",
                    AssignerRegularity.ByInterval_10,
                    0,
                    0,
                    AssignerFunctionLocation.GlobalFunction)
                .AddFunction("RackGateLpfFreq",
                    AssignerRegularity.ByInterval_10,
                    0,
                    0,
                    AssignerFunctionLocation.GlobalFunction)
                 .AddFunction("RackGateLpfFreq",
                    AssignerRegularity.ByInterval_10,
                    0,
                    0,
                    AssignerFunctionLocation.GlobalFunction)
                .AddFunction("RackGateAttack",
                    AssignerRegularity.ByInterval_10,
                    0,
                    0,
                    AssignerFunctionLocation.GlobalFunction)
                  .AddFunction("RackGateAttack",
                    AssignerRegularity.ByInterval_10,
                    0,
                    0,
                    AssignerFunctionLocation.GlobalFunction)
                .AddFunction("RackGateRelease",
                    AssignerRegularity.ByInterval_10,
                    0,
                    0,
                    AssignerFunctionLocation.GlobalFunction)
                  .AddFunction("RackGateRelease",
                    AssignerRegularity.ByInterval_10,
                    0,
                    0,
                    AssignerFunctionLocation.GlobalFunction)
                .AddFunction("RackGateHold",
                    AssignerRegularity.ByInterval_10,
                    0,
                    0,
                    AssignerFunctionLocation.GlobalFunction)
                 .AddFunction("RackGateHold",
                    AssignerRegularity.ByInterval_10,
                    0,
                    0,
                    AssignerFunctionLocation.GlobalFunction)
                  .AddFunction("RackGateStatusMeter",
                    AssignerRegularity.ByInterval_10,
                    0,
                    0,
                    AssignerFunctionLocation.GlobalFunction)
                   .AddFunction("RackGateDuckMode",
                    AssignerRegularity.ByInterval_10,
                    0,
                    0,
                    AssignerFunctionLocation.GlobalFunction);
        }

        /// <summary>
        /// Returns a new control group of 14 gated-reverb controls made of seven value/Display
        /// pairs, ordered to match BuildReverbGatedFunctionGroup.
        /// </summary>
        private static ControlGroup BuildReverbGatedControlGroup(ControlGroupSpecifier groupSpec, string tabletInstancePrefix)
        {
            // Built the same way as the gate name, so the prefix "T1" gives controls such as
            // "T1FxReverbGated.Mix".
            string groupName = tabletInstancePrefix + "FxReverbGated";
            // The blank line only separates the reverb pairs from the gate pairs. The order still
            // has to match the function list: Mix, VerbSize, VerbDiffusion, VerbColour, GateTime,
            // GateRelease, Threshold.
            return new ControlGroup(groupSpec.ToControlGroupId(groupName), AssignerControlLocation.LocalControlScreen)
                .AddControl(groupName + ".Mix")
                .AddControl(groupName + ".MixDisplay")
                .AddControl(groupName + ".VerbSize")
                .AddControl(groupName + ".VerbSizeDisplay")
                .AddControl(groupName + ".VerbDiffusion")
                .AddControl(groupName + ".VerbDiffusionDisplay")
                .AddControl(groupName + ".VerbColour")
                .AddControl(groupName + ".VerbColourDisplay")

                .AddControl(groupName + ".GateTime")
                .AddControl(groupName + ".GateTimeDisplay")
                .AddControl(groupName + ".GateRelease")
                .AddControl(groupName + ".GateReleaseDisplay")
                .AddControl(groupName + ".Threshold")
                .AddControl(groupName + ".ThresholdDisplay");
        }

        /// <summary>
        /// Returns the gated-reverb function group of 14 entries, each function listed twice so
        /// that it faces both the value control and the Display control. Like the gate builder, it
        /// uses a fixed group name and no tablet prefix.
        /// </summary>
        private static FunctionGroup BuildReverbGatedFunctionGroup(FunctionGroupSpecifier groupSpec)
        {
            // Entries match the controls by position, not by name. The GateRelease controls face
            // ReverbGatedGateReleaseTime and the Threshold controls face ReverbGatedGateThreshold.
            // Renaming a control therefore needs no change here, but reordering one does. The lone
            // semicolon on its own line ends the chained expression.
            return new EffectFunctionGroup(groupSpec.ToFunctionGroupId("FxReverbGatedFunctions"), EffectsRackType.ReverbGated)
                .AddFunction("ReverbGatedMix",
                    AssignerRegularity.ByInterval_10, 0, 0, AssignerFunctionLocation.GlobalFunction)
                .AddFunction("ReverbGatedMix",
                    AssignerRegularity.ByInterval_10, 0, 0, AssignerFunctionLocation.GlobalFunction)
                .AddFunction("ReverbGatedVerbSize",
                    AssignerRegularity.ByInterval_10, 0, 0, AssignerFunctionLocation.GlobalFunction)
                .AddFunction("ReverbGatedVerbSize",
                    AssignerRegularity.ByInterval_10, 0, 0, AssignerFunctionLocation.GlobalFunction)
                .AddFunction("ReverbGatedVerbDiffusion",
                    AssignerRegularity.ByInterval_10, 0, 0, AssignerFunctionLocation.GlobalFunction)
                .AddFunction("ReverbGatedVerbDiffusion",
                    AssignerRegularity.ByInterval_10, 0, 0, AssignerFunctionLocation.GlobalFunction)
                .AddFunction("ReverbGatedVerbColour",
                    AssignerRegularity.ByInterval_10, 0, 0, AssignerFunctionLocation.GlobalFunction)
                .AddFunction("ReverbGatedVerbColour",
                    AssignerRegularity.ByInterval_10, 0, 0, AssignerFunctionLocation.GlobalFunction)
                .AddFunction("ReverbGatedGateTime",
                    AssignerRegularity.ByInterval_10, 0, 0, AssignerFunctionLocation.GlobalFunction)
                .AddFunction("ReverbGatedGateTime",
                    AssignerRegularity.ByInterval_10, 0, 0, AssignerFunctionLocation.GlobalFunction)
                .AddFunction("ReverbGatedGateReleaseTime",
                    AssignerRegularity.ByInterval_10, 0, 0, AssignerFunctionLocation.GlobalFunction)
                .AddFunction("ReverbGatedGateReleaseTime",
                    AssignerRegularity.ByInterval_10, 0, 0, AssignerFunctionLocation.GlobalFunction)
                .AddFunction("ReverbGatedGateThreshold",
                    AssignerRegularity.ByInterval_10, 0, 0, AssignerFunctionLocation.GlobalFunction)
                .AddFunction("ReverbGatedGateThreshold",
                    AssignerRegularity.ByInterval_10, 0, 0, AssignerFunctionLocation.GlobalFunction)
            ;
        }

        /// <summary>
        /// Returns a new control group of 16 plate-reverb controls made of eight value/Display
        /// pairs, in the order that BuildReverbPlateFunctionGroup mirrors.
        /// </summary>
        private static ControlGroup BuildReverbPlateControlGroup(ControlGroupSpecifier groupSpec, string tabletInstancePrefix)
        {
            // With the prefix "T1" this gives controls such as "T1FxReverbPlate.VerbDecay".
            string groupName = tabletInstancePrefix + "FxReverbPlate";

            // The order is Mix, ErVerbMix, VerbSize, VerbDecay, VerbDiffusion, VerbDampLow,
            // VerbDampHigh, VerbColour, each followed by its Display control. An insertion here
            // must land at the same position in the function list.
            return new ControlGroup(groupSpec.ToControlGroupId(groupName), AssignerControlLocation.LocalControlScreen)
                .AddControl(groupName + ".Mix")
                .AddControl(groupName + ".MixDisplay")
                .AddControl(groupName + ".ErVerbMix")
                .AddControl(groupName + ".ErVerbMixDisplay")
                .AddControl(groupName + ".VerbSize")
                .AddControl(groupName + ".VerbSizeDisplay")
                .AddControl(groupName + ".VerbDecay")
                .AddControl(groupName + ".VerbDecayDisplay")
                .AddControl(groupName + ".VerbDiffusion")
                .AddControl(groupName + ".VerbDiffusionDisplay")
                .AddControl(groupName + ".VerbDampLow")
                .AddControl(groupName + ".VerbDampLowDisplay")
                .AddControl(groupName + ".VerbDampHigh")
                .AddControl(groupName + ".VerbDampHighDisplay")
                .AddControl(groupName + ".VerbColour")
                .AddControl(groupName + ".VerbColourDisplay");
        }

        /// <summary>
        /// Returns the plate-reverb function group of 16 entries, each function doubled for its
        /// value and Display controls, under the fixed name "FxReverbPlateFunctions".
        /// </summary>
        private static FunctionGroup BuildReverbPlateFunctionGroup(FunctionGroupSpecifier groupSpec)
        {
            // This group is tied to EffectsRackType.Plate1. Function names differ slightly from
            // the control names, for example VerbDampLow faces ReverbPlateVerbDampingLow and
            // ErVerbMix faces ReverbPlateERVerbMix, so the match rests on position alone. The
            // blank lines inside the chain only group the pairs visually.
            return new EffectFunctionGroup(groupSpec.ToFunctionGroupId("FxReverbPlateFunctions"), EffectsRackType.Plate1)

                .AddFunction("ReverbPlateMix",
                    AssignerRegularity.ByInterval_10, 0, 0, AssignerFunctionLocation.GlobalFunction)
                .AddFunction("ReverbPlateMix",
                    AssignerRegularity.ByInterval_10, 0, 0, AssignerFunctionLocation.GlobalFunction)

                .AddFunction("ReverbPlateERVerbMix",
                    AssignerRegularity.ByInterval_10, 0, 0, AssignerFunctionLocation.GlobalFunction)
                .AddFunction("ReverbPlateERVerbMix",
                    AssignerRegularity.ByInterval_10, 0, 0, AssignerFunctionLocation.GlobalFunction)

                .AddFunction("ReverbPlateVerbSize",
                    AssignerRegularity.ByInterval_10, 0, 0, AssignerFunctionLocation.GlobalFunction)
                .AddFunction("ReverbPlateVerbSize",
                    AssignerRegularity.ByInterval_10, 0, 0, AssignerFunctionLocation.GlobalFunction)

                .AddFunction("ReverbPlateVerbDecay",
                    AssignerRegularity.ByInterval_10, 0, 0, AssignerFunctionLocation.GlobalFunction)
                .AddFunction("ReverbPlateVerbDecay",
                    AssignerRegularity.ByInterval_10, 0, 0, AssignerFunctionLocation.GlobalFunction)
                .AddFunction("ReverbPlateVerbDiffusion",
                    AssignerRegularity.ByInterval_10, 0, 0, AssignerFunctionLocation.GlobalFunction)
                .AddFunction("ReverbPlateVerbDiffusion",
                    AssignerRegularity.ByInterval_10, 0, 0, AssignerFunctionLocation.GlobalFunction)

                .AddFunction("ReverbPlateVerbDampingLow",
                    AssignerRegularity.ByInterval_10, 0, 0, AssignerFunctionLocation.GlobalFunction)
                .AddFunction("ReverbPlateVerbDampingLow",
                    AssignerRegularity.ByInterval_10, 0, 0, AssignerFunctionLocation.GlobalFunction)
                .AddFunction("ReverbPlateVerbDampingHigh",
                    AssignerRegularity.ByInterval_10, 0, 0, AssignerFunctionLocation.GlobalFunction)
                .AddFunction("ReverbPlateVerbDampingHigh",
                    AssignerRegularity.ByInterval_10, 0, 0, AssignerFunctionLocation.GlobalFunction)
                .AddFunction("ReverbPlateVerbColour",
                    AssignerRegularity.ByInterval_10, 0, 0, AssignerFunctionLocation.GlobalFunction)
                .AddFunction("ReverbPlateVerbColour",
                    AssignerRegularity.ByInterval_10, 0, 0, AssignerFunctionLocation.GlobalFunction)
            ;
        }
    }
}
