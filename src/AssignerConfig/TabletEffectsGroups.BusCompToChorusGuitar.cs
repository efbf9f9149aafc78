/*
 * Builds assigner groups for three tablet effects: a bus compressor, a band-split chorus and a
 * guitar chorus. Each control-group builder joins a tablet instance prefix with a fixed effect
 * name and appends dotted control names to one ControlGroup through chained AddControl calls. Each
 * function-group builder creates an EffectFunctionGroup tagged with an EffectsRackType and chains
 * AddFunction calls, every one with regularity Effect and zero for both MIDI CC and channel. The
 * methods are private static and share no state, so each call builds and returns a new group.
 */
using PRIRORA.AssignerGroups;
using PRIRORA.NetworkTypes;
using PRIRORA.GraphicsAssignerLib;
using PRIRORA.UIFramework.Assigner;

namespace PRIRORA.LiveTabletBridge.AssignerConfig
{
    public partial class TabletEffectsGroups:GroupBuilder
    {
        /// <summary>
        /// Returns a control group of 29 controls. The value controls Mix, InputGain, Threshold,
        /// MakeUp and ScHpfFreq each come with a Label companion. Attack, release and ratio are not
        /// single knobs but one control per fixed setting: six attack times, four timed releases
        /// plus ReleaseAuto, and three ratios.
        /// </summary>
        private static ControlGroup BuildBusCompControlGroup(ControlGroupSpecifier groupSpec, string tabletInstancePrefix)
        {
            // Example: a tabletInstancePrefix of "Left" gives "LeftFxBusComp", so the controls are
            // named like "LeftFxBusComp.Solo". A null prefix concatenates as an empty string in
            // C#, giving "FxBusComp.Solo".
            string prefix = tabletInstancePrefix + "FxBusComp";
            // The same prefix string both names every control and is passed to ToControlGroupId,
            // so the group id and its control names come from one value.
            return
                new ControlGroup(groupSpec.ToControlGroupId(prefix), AssignerControlLocation.Local) // default to local, but allow override in assignment
                    .AddControl(prefix + ".Solo")
                    .AddControl(prefix + ".UseExternalKey")
                    .AddControl(prefix + ".Mix")
                    .AddControl(prefix + ".MixLabel")
                    .AddControl(prefix + ".InputGain")
                    .AddControl(prefix + ".InputGainLabel")
                    .AddControl(prefix + ".Threshold")
                    .AddControl(prefix + ".ThresholdLabel")
                    .AddControl(prefix + ".MakeUp")
                    .AddControl(prefix + ".MakeUpLabel")
                    .AddControl(prefix + ".AttackPointOneMs")
                    .AddControl(prefix + ".AttackPointThreeMs")
                    .AddControl(prefix + ".AttackOneMs")
                    .AddControl(prefix + ".AttackThreeMs")
                    .AddControl(prefix + ".AttackTenMs")
                    .AddControl(prefix + ".AttackThirtyMs")
                    .AddControl(prefix + ".ReleasePointOneSec")
                    .AddControl(prefix + ".ReleasePointThreeSec")
                    .AddControl(prefix + ".ReleasePointSixSec")
                    .AddControl(prefix + ".ReleaseOnePointTwoSec")
                    .AddControl(prefix + ".ReleaseAuto")
                    .AddControl(prefix + ".RatioTwo")
                    .AddControl(prefix + ".RatioFour")
                    .AddControl(prefix + ".RatioTwenty")
                    .AddControl(prefix + ".ScHpfFreq")
                    .AddControl(prefix + ".ScHpfFreqLabel")
                    // Gain reduction meter
                    .AddControl(prefix + ".CompressionMeter")
                    .AddControl(prefix + ".TabCompressionMeter")
                    .AddControl(prefix + ".EffectIn")
                ;
               
        }
        /// <summary>
        /// Lists functions in the same order and number as the controls in
        /// BuildBusCompControlGroup, 29 each. Each value control and its Label line up with two
        /// entries of one function name: Mix and MixLabel face the two BusCompMix entries, and both
        /// meter controls face the two BusCompMeter entries. The first entry,
        /// BusCompMomentaryScListen, sits opposite the Solo control. Editing one list without the
        /// other puts the two out of step.
        /// </summary>
        private static FunctionGroup BuildBusCompFunctionGroup(FunctionGroupSpecifier groupSpec)
        {
            // Unlike the control group, this id is built only from groupSpec and a fixed name,
            // with no tablet instance prefix. StandaloneBusComp is passed as the rack type.
            return new EffectFunctionGroup(groupSpec.ToFunctionGroupId("FxBusCompFunctions"), EffectsRackType.StandaloneBusComp)
                .AddFunction("BusCompMomentaryScListen", AssignerRegularity.Effect, midiCc: 0, midiChannel: 0)
                .AddFunction("BusCompUseExternalKey", AssignerRegularity.Effect, midiCc: 0, midiChannel: 0)
                .AddFunction("BusCompMix", AssignerRegularity.Effect, midiCc: 0, midiChannel: 0)
                .AddFunction("BusCompMix", AssignerRegularity.Effect, midiCc: 0, midiChannel: 0)
                .AddFunction("BusCompInputGain", AssignerRegularity.Effect, midiCc: 0, midiChannel: 0)
                .AddFunction("BusCompInputGain", AssignerRegularity.Effect, midiCc: 0, midiChannel: 0)
                .AddFunction("BusCompThreshold", AssignerRegularity.Effect, midiCc: 0, midiChannel: 0)
                .AddFunction("BusCompThreshold", AssignerRegularity.Effect, midiCc: 0, midiChannel: 0)
                .AddFunction("BusCompMakeUp", AssignerRegularity.Effect, midiCc: 0, midiChannel: 0)
                .AddFunction("BusCompMakeUp", AssignerRegularity.Effect, midiCc: 0, midiChannel: 0)
                .AddFunction("BusCompAttackPointOneMs", AssignerRegularity.Effect, midiCc: 0, midiChannel: 0)
                .AddFunction("BusCompAttackPointThreeMs", AssignerRegularity.Effect, midiCc: 0, midiChannel: 0)
                .AddFunction("BusCompAttackOneMs", AssignerRegularity.Effect, midiCc: 0, midiChannel: 0)
                .AddFunction("BusCompAttackThreeMs", AssignerRegularity.Effect, midiCc: 0, midiChannel: 0)
                .AddFunction("BusCompAttackTenMs", AssignerRegularity.Effect, midiCc: 0, midiChannel: 0)
                .AddFunction("BusCompAttackThirtyMs", AssignerRegularity.Effect, midiCc: 0, midiChannel: 0)
                .AddFunction("BusCompReleasePointOneSec", AssignerRegularity.Effect, midiCc: 0, midiChannel: 0)
                .AddFunction("BusCompReleasePointThreeSec", AssignerRegularity.Effect, midiCc: 0, midiChannel: 0)
                .AddFunction("BusCompReleasePointSixSec", AssignerRegularity.Effect, midiCc: 0, midiChannel: 0)
                .AddFunction("BusCompReleaseOnePointTwoSec", AssignerRegularity.Effect, midiCc: 0, midiChannel: 0)
                .AddFunction("BusCompReleaseAuto", AssignerRegularity.Effect, midiCc: 0, midiChannel: 0)
                .AddFunction("BusCompRatioTwo", AssignerRegularity.Effect, midiCc: 0, midiChannel: 0)
                .AddFunction("BusCompRatioFour", AssignerRegularity.Effect, midiCc: 0, midiChannel: 0)
                .AddFunction("BusCompRatioTwenty", AssignerRegularity.Effect, midiCc: 0, midiChannel: 0)
                .AddFunction("BusCompScHpfFreq", AssignerRegularity.Effect, midiCc: 0, midiChannel: 0)
                .AddFunction("BusCompScHpfFreq", AssignerRegularity.Effect, midiCc: 0, midiChannel: 0)
                .AddFunction("BusCompMeter", AssignerRegularity.Effect, midiCc: 0, midiChannel: 0)
                .AddFunction("BusCompMeter", AssignerRegularity.Effect, midiCc: 0, midiChannel: 0)
                .AddFunction("BusCompIn", AssignerRegularity.Effect, midiCc: 0, midiChannel: 0)
            ;
        }
        /// <summary>
        /// Returns 16 controls: Mix, BandMix, and a rate and a depth for each of the Low, Mid and
        /// High bands. Each of these is followed by its Display control.
        /// </summary>
        private static ControlGroup BuildChorusBandsplitControlGroup(ControlGroupSpecifier groupSpec, string tabletInstancePrefix)
        {
            // For a prefix of "Left", the names become "LeftFxChorusBandSplit.Mix" and so on. The
            // spelling FxChorusBandSplit matches the function group id and the function names
            // below, not the method name's Bandsplit.
            string prefix = tabletInstancePrefix + "FxChorusBandSplit";
            // Every value control is followed directly by its Display counterpart, and the
            // function group below mirrors this order.
            return
                new ControlGroup(groupSpec.ToControlGroupId(prefix), AssignerControlLocation.Local) // default to local, but allow override in assignment
                    .AddControl(prefix + ".Mix")
                    .AddControl(prefix + ".MixDisplay")
                    .AddControl(prefix + ".ModRateLow")
                    .AddControl(prefix + ".ModRateLowDisplay")
                    .AddControl(prefix + ".ModDepthLow")
                    .AddControl(prefix + ".ModDepthLowDisplay")
                    .AddControl(prefix + ".ModRateMid")
                    .AddControl(prefix + ".ModRateMidDisplay")
                    .AddControl(prefix + ".ModDepthMid")
                    .AddControl(prefix + ".ModDepthMidDisplay")
                    .AddControl(prefix + ".ModRateHigh")
                    .AddControl(prefix + ".ModRateHighDisplay")
                    .AddControl(prefix + ".ModDepthHigh")
                    .AddControl(prefix + ".ModDepthHighDisplay")
                    .AddControl(prefix + ".BandMix")
                    .AddControl(prefix + ".BandMixDisplay")
                ;

        }
        /// <summary>
        /// Adds 16 entries, each function name twice, one facing a control and one facing its
        /// Display, in the same order as BuildChorusBandsplitControlGroup. As with the bus
        /// compressor, the id omits any tablet prefix, and the rack type is ChorusBandSplit.
        /// </summary>
        private static FunctionGroup BuildChorusBandsplitFunctionGroup(FunctionGroupSpecifier groupSpec)
        {
            return new EffectFunctionGroup(groupSpec.ToFunctionGroupId("FxChorusBandSplitFunctions"), EffectsRackType.ChorusBandSplit)
                .AddFunction("ChorusBandSplitMix", AssignerRegularity.Effect, midiCc: 0, midiChannel: 0)
                .AddFunction("ChorusBandSplitMix", AssignerRegularity.Effect, midiCc: 0, midiChannel: 0)
                .AddFunction("ChorusBandSplitModRateLow", AssignerRegularity.Effect, midiCc: 0, midiChannel: 0)
                .AddFunction("ChorusBandSplitModRateLow", AssignerRegularity.Effect, midiCc: 0, midiChannel: 0)
                .AddFunction("ChorusBandSplitModDepthLow", AssignerRegularity.Effect, midiCc: 0, midiChannel: 0)
                .AddFunction("ChorusBandSplitModDepthLow", AssignerRegularity.Effect, midiCc: 0, midiChannel: 0)
                .AddFunction("ChorusBandSplitModRateMid", AssignerRegularity.Effect, midiCc: 0, midiChannel: 0)
                .AddFunction("ChorusBandSplitModRateMid", AssignerRegularity.Effect, midiCc: 0, midiChannel: 0)
                .AddFunction("ChorusBandSplitModDepthMid", AssignerRegularity.Effect, midiCc: 0, midiChannel: 0)
                .AddFunction("ChorusBandSplitModDepthMid", AssignerRegularity.Effect, midiCc: 0, midiChannel: 0)
                .AddFunction("ChorusBandSplitModRateHigh", AssignerRegularity.Effect, midiCc: 0, midiChannel: 0)
                .AddFunction("ChorusBandSplitModRateHigh", AssignerRegularity.Effect, midiCc: 0, midiChannel: 0)
                .AddFunction("ChorusBandSplitModDepthHigh", AssignerRegularity.Effect, midiCc: 0, midiChannel: 0)
                .AddFunction("ChorusBandSplitModDepthHigh", AssignerRegularity.Effect, midiCc: 0, midiChannel: 0)
                .AddFunction("ChorusBandSplitBandMix", AssignerRegularity.Effect, midiCc: 0, midiChannel: 0)
                .AddFunction("ChorusBandSplitBandMix", AssignerRegularity.Effect, midiCc: 0, midiChannel: 0)
            ;
        }
        /// <summary>
        /// Returns 15 controls: seven value controls (Mix, ModRate, ModDepth, Width and the low,
        /// mid and high tone), each with a Display, plus one BassModeButton that has no Display.
        /// </summary>
        private static ControlGroup BuildChorusGuitarControlGroup(ControlGroupSpecifier groupSpec, string tabletInstancePrefix)
        {
            // For a prefix of "Left", the names become "LeftFxChorusGuitar.Mix" and so on.
            string prefix = tabletInstancePrefix + "FxChorusGuitar";
            return
                new ControlGroup(groupSpec.ToControlGroupId(prefix), AssignerControlLocation.Local) // default to local, but allow override in assignment
                    .AddControl(prefix + ".Mix")
                    .AddControl(prefix + ".MixDisplay")
                    .AddControl(prefix + ".ModRate")
                    .AddControl(prefix + ".ModRateDisplay")
                    .AddControl(prefix + ".ModDepth")
                    .AddControl(prefix + ".ModDepthDisplay")
                    .AddControl(prefix + ".Width")
                    .AddControl(prefix + ".WidthDisplay")
                    .AddControl(prefix + ".ToneLow")
                    .AddControl(prefix + ".ToneLowDisplay")
                    .AddControl(prefix + ".ToneMid")
                    .AddControl(prefix + ".ToneMidDisplay")
                    .AddControl(prefix + ".ToneHigh")
                    .AddControl(prefix + ".ToneHighDisplay")
                    .AddControl(prefix + ".BassModeButton")
                ;

        }
    }
}
