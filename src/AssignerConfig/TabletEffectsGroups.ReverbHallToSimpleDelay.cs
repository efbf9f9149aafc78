/*
 * Static helpers on the partial TabletEffectsGroups class build the assigner groups for reverb
 * hall, LeVerb and simple delay effects. Each builder derives a base name from the effect type or
 * the tablet instance prefix, turns it into a group id through the given specifier, and appends
 * entries in a fixed order by chained calls. The control groups pair most controls with a Display
 * companion, and the function groups list most function names twice, so each control/function pair
 * shows the same entry count. The helpers share no state; every call returns a new group.
 */
using PRIRORA.AssignerGroups;
using PRIRORA.GraphicsAssignerLib;
using PRIRORA.NetworkTypes;

namespace PRIRORA.LiveTabletBridge.AssignerConfig
{
    #region EffectsGroups

    public partial class TabletEffectsGroups : GroupBuilder
    {
    #endregion

        #region private static methods

        /// <summary>
        /// Returns a function group with no matching control group in this file; every reverb hall
        /// type yields 31 entries: 14 paired mix, pre-delay and reverb entries, 5 ER type slots,
        /// then 12 paired ER entries.
        /// </summary>
        private static FunctionGroup BuildReverbHallFunctionGroup(FunctionGroupSpecifier groupSpec, EffectsRackType type)
        {
            // The enum member name becomes the stem, so ReverbHallSmall gives entries such as
            // "ReverbHallSmallMix" and "ReverbHallSmallERSize".
            var baseName = type.ToString();
            // For ReverbHallSmall the group id comes from "FxReverbHallSmallFunctions"; each name
            // is added twice, giving 14 entries before the ER type slots.
            var fg = new EffectFunctionGroup(groupSpec.ToFunctionGroupId($"Fx{baseName}Functions"), type)
                .AddFunction(baseName + "Mix")
                .AddFunction(baseName + "Mix")
                .AddFunction(baseName + "ERVerbMix")
                .AddFunction(baseName + "ERVerbMix")
                .AddFunction(baseName + "PreDelay")
                .AddFunction(baseName + "PreDelay")

                .AddFunction(baseName + "VerbSize")
                .AddFunction(baseName + "VerbSize")
                .AddFunction(baseName + "VerbDecay")
                .AddFunction(baseName + "VerbDecay")
                .AddFunction(baseName + "VerbDampingLow")
                .AddFunction(baseName + "VerbDampingLow")
                .AddFunction(baseName + "VerbDampingHigh")
                .AddFunction(baseName + "VerbDampingHigh");

            // Only ReverbHallSmall has the five early-reflection type selectors. Every other type gets
            // five NoFunctionId placeholders, so the ER size, density, length, curve and damping
            // entries that follow sit at the same positions for every reverb type.
            if (type == EffectsRackType.ReverbHallSmall)
                fg.AddFunction(baseName + "ERTypeRecordingRoom")
                    .AddFunction(baseName + "ERTypeStadium")
                    .AddFunction(baseName + "ERTypeCathedral")
                    .AddFunction(baseName + "ERTypeTight")
                    .AddFunction(baseName + "ERTypeAmbience");
            else
                for (var i = 0; i < 5; i++)
                    fg.AddFunction(NoFunctionId);
            // These 12 entries start at position 20 for every type, because the branch above
            // always adds exactly 5 entries.
            fg
                .AddFunction(baseName + "ERSize")
                .AddFunction(baseName + "ERSize")
                .AddFunction(baseName + "ERDensity")
                .AddFunction(baseName + "ERDensity")
                .AddFunction(baseName + "ERLength")
                .AddFunction(baseName + "ERLength")
                .AddFunction(baseName + "ERCurve")
                .AddFunction(baseName + "ERCurve")
                .AddFunction(baseName + "ERDampingLow")
                .AddFunction(baseName + "ERDampingLow")
                .AddFunction(baseName + "ERDampingHigh")
                .AddFunction(baseName + "ERDampingHigh");
            // The chained calls are all applied to fg, so the returned group holds the full
            // 31-entry list.
            return fg;
        }

        /// <summary>
        /// Builds the 16 LeVerb controls in eight value/display pairs, located on the graphics
        /// unit.
        /// </summary>
        private static ControlGroup BuildLeVerbControlGroup(ControlGroupSpecifier groupSpec, string tabletInstancePrefix)
        {
            // The tablet instance prefix goes first, so a prefix of "A" gives the id stem
            // "AFxLeVerb" and controls such as "AFxLeVerb.Input".
            var baseName = tabletInstancePrefix + "FxLeVerb";
            // Entry order here matches BuildLeVerbFunctionGroup pair by pair, e.g.
            // Input/InputDisplay against the two "ReverbInputGain" entries and Mix/MixDisplay
            // against "ReverbDryWet".
            return new ControlGroup(groupSpec.ToControlGroupId(baseName), AssignerControlLocation.GraphicsUnit)
                .AddControl(baseName + ".Input")
                .AddControl(baseName + ".InputDisplay")
                .AddControl(baseName + ".Pre")
                .AddControl(baseName + ".PreDisplay")
                .AddControl(baseName + ".Room")
                .AddControl(baseName + ".RoomDisplay")
                .AddControl(baseName + ".Reflect")
                .AddControl(baseName + ".ReflectDisplay")
                .AddControl(baseName + ".LowPass")
                .AddControl(baseName + ".LowPassDisplay")
                .AddControl(baseName + ".HighPass")
                .AddControl(baseName + ".HighPassDisplay")
                .AddControl(baseName + ".Output")
                .AddControl(baseName + ".OutputDisplay")
                .AddControl(baseName + ".Mix")
                .AddControl(baseName + ".MixDisplay");
        }

        /// <summary>
        /// Unlike the reverb hall builder, the names are fixed and not derived from the type, so
        /// the group is always tied to EffectsRackType.LeVerb.
        /// </summary>
        private static FunctionGroup BuildLeVerbFunctionGroup(FunctionGroupSpecifier groupSpec)
        {
            // 16 entries, each name twice, matching the 16 controls of BuildLeVerbControlGroup in
            // count and order.
            return new EffectFunctionGroup(groupSpec.ToFunctionGroupId("FxLeVerbFunctions"), EffectsRackType.LeVerb)
                .AddFunction("ReverbInputGain")
                .AddFunction("ReverbInputGain")
                .AddFunction("ReverbPreDelay")
                .AddFunction("ReverbPreDelay")
                .AddFunction("ReverbRoomSize")
                .AddFunction("ReverbRoomSize")
                .AddFunction("ReverbDamp")
                .AddFunction("ReverbDamp")
                .AddFunction("ReverbLPFFreq")
                .AddFunction("ReverbLPFFreq")
                .AddFunction("ReverbHPFFreq")
                .AddFunction("ReverbHPFFreq")
                .AddFunction("ReverbOutputGain")
                .AddFunction("ReverbOutputGain")
                .AddFunction("ReverbDryWet")
                .AddFunction("ReverbDryWet");
        }

        /// <summary>
        /// Produces 18 controls: seven value/display pairs followed by four single tempo controls.
        /// </summary>
        private static ControlGroup BuildSimpleDelayControlGroup(ControlGroupSpecifier groupSpec, EffectsRackType type, string tabletInstancePrefix)
        {
            // Only SimpleDelayStereo gets its own control names; every other type falls back to the
            // "FxSimpleDelay" names.
            var baseName = tabletInstancePrefix + (type == EffectsRackType.SimpleDelayStereo ? "FxShortSimpleDelay" : "FxSimpleDelay");
            // For SimpleDelayStereo with prefix "A", the id stem is "AFxShortSimpleDelay" and the
            // first control "AFxShortSimpleDelay.Mix".
            return new ControlGroup(groupSpec.ToControlGroupId(baseName), AssignerControlLocation.GraphicsUnit)
                .AddControl(baseName + ".Mix")
                .AddControl(baseName + ".MixDisplay")
                .AddControl(baseName + ".DelayTime")
                .AddControl(baseName + ".DelayTimeDisplay")
                .AddControl(baseName + ".Feedback")
                .AddControl(baseName + ".FeedbackDisplay")
                .AddControl(baseName + ".LowPass")
                .AddControl(baseName + ".LowPassDisplay")
                .AddControl(baseName + ".HighPass")
                .AddControl(baseName + ".HighPassDisplay")
                .AddControl(baseName + ".ModRate")
                .AddControl(baseName + ".ModRateDisplay")
                .AddControl(baseName + ".ModDepth")
                .AddControl(baseName + ".ModDepthDisplay")
                .AddControl(baseName + ".TempoLink")
                .AddControl(baseName + ".DelayTimeTempo")
                .AddControl(baseName + ".BPM")
                .AddControl(baseName + ".NoteValue");
        }

        /// <summary>
        /// Function ids get a "Short" prefix only for SimpleDelayStereo; every other type gets an
        /// empty prefix, so both variants share the same function-name stems.
        /// </summary>
        private static FunctionGroup BuildSimpleDelayFunctionGroup(FunctionGroupSpecifier groupSpec, EffectsRackType type)
        {
            // SimpleDelayStereo gives "ShortSimpleDelayMix"; any other type gives "SimpleDelayMix"
            // and the id stem "FxSimpleDelayFunctions".
            var baseName = type == EffectsRackType.SimpleDelayStereo ? "Short" : "";
            // The last four entries break the doubling: TempoLink once, DelayTime twice and
            // NoteValue once, giving 18 entries to match the control group's TempoLink,
            // DelayTimeTempo, BPM and NoteValue tail.
            return new EffectFunctionGroup(groupSpec.ToFunctionGroupId($"Fx{baseName}SimpleDelayFunctions"), type)
                .AddFunction(baseName + "SimpleDelayMix")
                .AddFunction(baseName + "SimpleDelayMix")
                .AddFunction(baseName + "SimpleDelayDspDelayTime")
                .AddFunction(baseName + "SimpleDelayDspDelayTime")
                .AddFunction(baseName + "SimpleDelayFeedback")
                .AddFunction(baseName + "SimpleDelayFeedback")
                .AddFunction(baseName + "SimpleDelayLowPass")
                .AddFunction(baseName + "SimpleDelayLowPass")
                .AddFunction(baseName + "SimpleDelayHighPass")
                .AddFunction(baseName + "SimpleDelayHighPass")
                .AddFunction(baseName + "SimpleDelayModRate")
                .AddFunction(baseName + "SimpleDelayModRate")
                .AddFunction(baseName + "SimpleDelayModDepth")
                .AddFunction(baseName + "SimpleDelayModDepth")
                .AddFunction(baseName + "SimpleDelayTempoLink")
                .AddFunction(baseName + "SimpleDelayDelayTime")
                .AddFunction(baseName + "SimpleDelayDelayTime")
                .AddFunction(baseName + "SimpleDelayNoteValue");
        }

        #endregion
    }
}
