/*
 * Declares part of TabletEffectsGroups that builds one assigner group per tablet effect: control
 * groups, which list controls placed in the preferences panel, and function groups, which list
 * named functions tied to one EffectsRackType. Every builder here is a private static method that
 * touches no shared state, so the builders can be called in any order. Each one turns a fixed base
 * name into a group ID through the specifier it is given, then returns the group at the end of a
 * fluent Add chain. Control group IDs and control names carry the tablet instance prefix, while
 * function group IDs here use fixed names only.
 */
using PRIRORA.AssignerGroups;
using PRIRORA.GraphicsAssignerLib;
using PRIRORA.NetworkTypes;

namespace PRIRORA.LiveTabletBridge.AssignerConfig {
    /// <summary>
    /// Builds the tablet's effect function and control groups.
    /// </summary>
    public partial class TabletEffectsGroups : GroupBuilder {

        #region Build Function groups

        /// <summary>
        /// Builds the enhancer's function group; it takes no instance prefix, so the group ID comes
        /// only from the specifier and "FxEnhancerFunctions".
        /// </summary>
        private static FunctionGroup BuildEnhancerFunctionGroup(FunctionGroupSpecifier groupSpec) {
            // The group is created as an EffectFunctionGroup bound to EffectsRackType.ENHANCER,
            // with null as the third argument, and is held through the FunctionGroup base type.
            FunctionGroup functionGroup = new EffectFunctionGroup(groupSpec.ToFunctionGroupId("FxEnhancerFunctions"), EffectsRackType.ENHANCER, null);

            // Each enhancer parameter name is passed to two consecutive AddFunction calls, all
            // with ReadonlyEvent regularity, and the value left by the last call in the chain is
            // what the method returns.
            return functionGroup.AddFunction("EnhancerInGain", AssignerRegularity.ReadonlyEvent)
                .AddFunction("EnhancerInGain", AssignerRegularity.ReadonlyEvent)
                .AddFunction("EnhancerLfCutOff", AssignerRegularity.ReadonlyEvent)
                .AddFunction("EnhancerLfCutOff", AssignerRegularity.ReadonlyEvent)
                .AddFunction("EnhancerLfDrive", AssignerRegularity.ReadonlyEvent)
                .AddFunction("EnhancerLfDrive", AssignerRegularity.ReadonlyEvent)
                .AddFunction("EnhancerLfAmount", AssignerRegularity.ReadonlyEvent)
                .AddFunction("EnhancerLfAmount", AssignerRegularity.ReadonlyEvent)
                .AddFunction("EnhancerHfCutOff", AssignerRegularity.ReadonlyEvent)
                .AddFunction("EnhancerHfCutOff", AssignerRegularity.ReadonlyEvent)
                .AddFunction("EnhancerHfDrive", AssignerRegularity.ReadonlyEvent)
                .AddFunction("EnhancerHfDrive", AssignerRegularity.ReadonlyEvent)
                .AddFunction("EnhancerHfAmount", AssignerRegularity.ReadonlyEvent)
                .AddFunction("EnhancerHfAmount", AssignerRegularity.ReadonlyEvent)
                .AddFunction("EnhancerOutGain", AssignerRegularity.ReadonlyEvent)
                .AddFunction("EnhancerOutGain", AssignerRegularity.ReadonlyEvent);
        }

        /// <summary>
        /// Builds the FFT analyser's control group; the instance prefix is applied once here and
        /// then flows into every control name through groupId.
        /// </summary>
        private static ControlGroup BuildFftAnalyserControlGroup(ControlGroupSpecifier groupSpec, string tabletInstancePrefix) {
            // With a prefix of "Tab1" the ID becomes "Tab1FxFftAnalyser", and the first control
            // below becomes "Tab1FxFftAnalyser.Offset".
            string groupId = tabletInstancePrefix + "FxFftAnalyser";
            // The spec converts the prefixed name into the control group ID, and PREFERENCES_PANEL
            // places the group in the preferences panel.
            ControlGroup controlGroup = new ControlGroup(groupSpec.ToControlGroupId(groupId), AssignerControlLocation.PREFERENCES_PANEL);

            // Control names are built by appending a dotted suffix to groupId, so changing the
            // prefix or base name renames every control in the group.
            return controlGroup.AddControl(groupId + ".Offset")
                .AddControl(groupId + ".OffsetLabel")
                .AddControl(groupId + ".SpeedSlow")
                .AddControl(groupId + ".SpeedFast")
                .AddControl(groupId + ".Graph")
                .AddControl(groupId + ".MasterGraph")
                .AddControl(groupId + ".ShowMax")
                .AddControl(groupId + ".ShowUser")
                .AddControl(groupId + ".UserFreq")
                .AddControl(groupId + ".UserFreqLabel")
                .AddControl(groupId + ".UserSlotIndex")
                .AddControl(groupId + ".UserTime")
                .AddControl(groupId + ".SlotFreqs")
                .AddControl(groupId + ".SlotFreqLabels")
                .AddControl(groupId + ".Difference")
                .AddControl(groupId + ".Play")
                .AddControl(groupId + ".SpecgramMode")
                .AddControl(groupId + ".SpecgramWipe");
        }

        /// <summary>
        /// Builds the FFT analyser's function group under the fixed name "FxFftAnalyserFunctions",
        /// bound to EffectsRackType.FFT_ANALYSER.
        /// </summary>
        private static FunctionGroup BuildFftAnalyserFunctionGroup(FunctionGroupSpecifier groupSpec) {
            // As in the other function builders, the third constructor argument is null.
            FunctionGroup functionGroup = new EffectFunctionGroup(groupSpec.ToFunctionGroupId("FxFftAnalyserFunctions"), EffectsRackType.FFT_ANALYSER, null);

            // Most entries use ReadonlyEvent; SlotFreqs and SlotFreqLabels use ReadonlyListEvent,
            // and SpectralyserMode is the only entry that uses the longer overload with FUNCTION
            // regularity, two zero arguments and HAND_CONTROLLER as its location.
            return functionGroup.AddFunction("FFTAnalyserOffset", AssignerRegularity.ReadonlyEvent)
                .AddFunction("FFTAnalyserOffset", AssignerRegularity.ReadonlyEvent)

                .AddFunction("FFTAnalyserSpeedSlow", AssignerRegularity.ReadonlyEvent)

                .AddFunction("FFTAnalyserSpeedFast", AssignerRegularity.ReadonlyEvent)

                .AddFunction("FFTAnalyserGraph", AssignerRegularity.ReadonlyEvent)

                .AddFunction("FFTAnalyserMasterGraph", AssignerRegularity.ReadonlyEvent)

                .AddFunction("FFTAnalyserShowMax", AssignerRegularity.ReadonlyEvent)

                .AddFunction("FFTAnalyserShowUser", AssignerRegularity.ReadonlyEvent)

                .AddFunction("FFTAnalyserUserFreq", AssignerRegularity.ReadonlyEvent)
                .AddFunction("FFTAnalyserUserFreq", AssignerRegularity.ReadonlyEvent)
                .AddFunction("FFTAnalyserUserFreq.SlotIndex", AssignerRegularity.ReadonlyEvent)

                .AddFunction("FFTAnalyserUserTime", AssignerRegularity.ReadonlyEvent)
                .AddFunction("FFTAnalyserSlotFreqs", AssignerRegularity.ReadonlyListEvent)
                .AddFunction("FFTAnalyserSlotFreqLabels", AssignerRegularity.ReadonlyListEvent)
                .AddFunction("FFTAnalyserDifference", AssignerRegularity.ReadonlyEvent)

                .AddFunction("FFTAnalyserPlay", AssignerRegularity.ReadonlyEvent)
                .AddFunction("SpectralyserMode", AssignerRegularity.FUNCTION, 0, 0, AssignerFunctionLocation.HAND_CONTROLLER)
                .AddFunction("FFTAnalyserSpecgramWipe", AssignerRegularity.ReadonlyEvent);
        }

        /// <summary>
        /// Builds the bandsplit flanger's control group; each setting has a value control followed
        /// by a matching Display control.
        /// </summary>
        private static ControlGroup BuildFlangerBandsplitControlGroup(ControlGroupSpecifier groupSpec, string tabletInstancePrefix) {
            // With a prefix of "Tab1" this yields "Tab1FxFlangerBandsplit", so controls read like
            // "Tab1FxFlangerBandsplit.Mix".
            string groupId = tabletInstancePrefix + "FxFlangerBandsplit";
            ControlGroup controlGroup = new ControlGroup(groupSpec.ToControlGroupId(groupId), AssignerControlLocation.PREFERENCES_PANEL);

            // There are four settings: Mix, ModRate, ModDepth and Feedback, each added with its
            // Display partner right after it.
            return controlGroup.AddControl(groupId + ".Mix")
                .AddControl(groupId + ".MixDisplay")
                .AddControl(groupId + ".ModRate")
                .AddControl(groupId + ".ModRateDisplay")
                .AddControl(groupId + ".ModDepth")
                .AddControl(groupId + ".ModDepthDisplay")
                .AddControl(groupId + ".Feedback")
                .AddControl(groupId + ".FeedbackDisplay");
        }

        /// <summary>
        /// Builds the bandsplit flanger's function group under the fixed name
        /// "FxFlangerBandsplitFunctions", bound to EffectsRackType.BANDSPLIT_FLANGER.
        /// </summary>
        private static FunctionGroup BuildFlangerBandsplitFunctionGroup(FunctionGroupSpecifier groupSpec) {
            FunctionGroup functionGroup = new EffectFunctionGroup(groupSpec.ToFunctionGroupId("FxFlangerBandsplitFunctions"), EffectsRackType.BANDSPLIT_FLANGER, null);

            // The function names mirror the four control settings but have no Display entries;
            // each name is added in two consecutive ReadonlyEvent calls.
            return functionGroup.AddFunction("FlangerBandsplitMix", AssignerRegularity.ReadonlyEvent)
                .AddFunction("FlangerBandsplitMix", AssignerRegularity.ReadonlyEvent)
                .AddFunction("FlangerBandsplitModRate", AssignerRegularity.ReadonlyEvent)
                .AddFunction("FlangerBandsplitModRate", AssignerRegularity.ReadonlyEvent)
                .AddFunction("FlangerBandsplitModDepth", AssignerRegularity.ReadonlyEvent)
                .AddFunction("FlangerBandsplitModDepth", AssignerRegularity.ReadonlyEvent)
                .AddFunction("FlangerBandsplitFeedback", AssignerRegularity.ReadonlyEvent)
                .AddFunction("FlangerBandsplitFeedback", AssignerRegularity.ReadonlyEvent);
        }

        /// <summary>
        /// Builds the classic flanger's control group; it has the same four value and Display pairs
        /// as the bandsplit group, plus two curve controls.
        /// </summary>
        private static ControlGroup BuildFlangerClassicControlGroup(ControlGroupSpecifier groupSpec, string tabletInstancePrefix) {
            // The prefixed ID, for example "Tab1FxFlangerClassic", keeps these controls apart from
            // the bandsplit flanger's controls even though both use suffixes such as ".Mix".
            string groupId = tabletInstancePrefix + "FxFlangerClassic";
            ControlGroup controlGroup = new ControlGroup(groupSpec.ToControlGroupId(groupId), AssignerControlLocation.PREFERENCES_PANEL);

            // CurveTriangle and CurveSine are the last two controls and have no Display partner.
            return controlGroup.AddControl(groupId + ".Mix")
                .AddControl(groupId + ".MixDisplay")
                .AddControl(groupId + ".ModRate")
                .AddControl(groupId + ".ModRateDisplay")
                .AddControl(groupId + ".ModDepth")
                .AddControl(groupId + ".ModDepthDisplay")
                .AddControl(groupId + ".Feedback")
                .AddControl(groupId + ".FeedbackDisplay")
                .AddControl(groupId + ".CurveTriangle")
                .AddControl(groupId + ".CurveSine");
        }

        /// <summary>
        /// Builds the classic flanger's function group under the fixed name
        /// "FxFlangerClassicFunctions", bound to EffectsRackType.CLASSIC_FLANGER.
        /// </summary>
        private static FunctionGroup BuildFlangerClassicFunctionGroup(FunctionGroupSpecifier groupSpec) {
            FunctionGroup functionGroup = new EffectFunctionGroup(groupSpec.ToFunctionGroupId("FxFlangerClassicFunctions"), EffectsRackType.CLASSIC_FLANGER, null);

            // The four shared settings are each added twice in a row, while CurveTriangle and
            // CurveSine are each added once, all with ReadonlyEvent.
            return functionGroup.AddFunction("FlangerClassicMix", AssignerRegularity.ReadonlyEvent)
                .AddFunction("FlangerClassicMix", AssignerRegularity.ReadonlyEvent)
                .AddFunction("FlangerClassicModRate", AssignerRegularity.ReadonlyEvent)
                .AddFunction("FlangerClassicModRate", AssignerRegularity.ReadonlyEvent)
                .AddFunction("FlangerClassicModDepth", AssignerRegularity.ReadonlyEvent)
                .AddFunction("FlangerClassicModDepth", AssignerRegularity.ReadonlyEvent)
                .AddFunction("FlangerClassicFeedback", AssignerRegularity.ReadonlyEvent)
                .AddFunction("FlangerClassicFeedback", AssignerRegularity.ReadonlyEvent)
                .AddFunction("FlangerClassicCurveTriangle", AssignerRegularity.ReadonlyEvent)
                .AddFunction("FlangerClassicCurveSine", AssignerRegularity.ReadonlyEvent);
        }

        /// <summary>
        /// Builds the envelope flanger's control group; instead of ModRate it has Threshold and
        /// Sensitivity, each paired with a Display control.
        /// </summary>
        private static ControlGroup BuildFlangerEnvelopeControlGroup(ControlGroupSpecifier groupSpec, string tabletInstancePrefix) {
            // A prefix of "Tab1" gives "Tab1FxFlangerEnvelope", which prefixes each of the ten
            // controls below.
            string groupId = tabletInstancePrefix + "FxFlangerEnvelope";
            ControlGroup controlGroup = new ControlGroup(groupSpec.ToControlGroupId(groupId), AssignerControlLocation.PREFERENCES_PANEL);

            // The controls come as five value and Display pairs, in the order Mix, ModDepth,
            // Feedback, Threshold, Sensitivity.
            return controlGroup.AddControl(groupId + ".Mix")
                .AddControl(groupId + ".MixDisplay")
                .AddControl(groupId + ".ModDepth")
                .AddControl(groupId + ".ModDepthDisplay")
                .AddControl(groupId + ".Feedback")
                .AddControl(groupId + ".FeedbackDisplay")
                .AddControl(groupId + ".Threshold")
                .AddControl(groupId + ".ThresholdDisplay")
                .AddControl(groupId + ".Sensitivity")
                .AddControl(groupId + ".SensitivityDisplay");
        }

        #endregion
    }
}
