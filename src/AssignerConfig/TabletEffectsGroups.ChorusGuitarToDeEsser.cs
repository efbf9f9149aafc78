/*
 * Builds the assigner groups for the guitar chorus, stereo chorus, vocal chorus and de-esser
 * effects. Each control-group builder joins a tablet instance prefix to a fixed effect name, and
 * that one string is both the group id and the dot-separated start of every control name.
 * Function-group builders take no tablet prefix: each turns a fixed name into an id through the
 * given specifier and tags the group with an EffectsRackType. Every builder is static, keeps no
 * state and returns a new group assembled by one fluent chain of Add calls.
 */
using PRIRORA.AssignerGroups;
using PRIRORA.NetworkTypes;
using PRIRORA.GraphicsAssignerLib;

namespace PRIRORA.LiveTabletBridge.AssignerConfig
{
    public partial class TabletEffectsGroups : PRIRORA.AssignerGroups.GroupBuilder
    {
        private static FunctionGroup BuildChorusGuitarFunctionGroup(FunctionGroupSpecifier groupSpec)
        {
            // Most parameters are registered twice under the same name, once with the default
            // AddFunction arguments and once with AssignerRegularity.kFastRegular and
            // AssignerFunctionLocation.eLocal. A name like ChorusGuitarMix therefore yields two
            // entries that differ only in those settings. ChorusGuitarBassMode is the one name
            // here added only in the fast, local form.
            return new EffectFunctionGroup(groupSpec.ToFunctionGroupId("FxChorusGuitarFunctions"), EffectsRackType.eChorusGuitar)
                .AddFunction("ChorusGuitarMix")
                .AddFunction("ChorusGuitarMix", AssignerRegularity.kFastRegular, PointerType: AssignerFunctionLocation.eLocal)
                .AddFunction("ChorusGuitarModRate")
                .AddFunction("ChorusGuitarModRate", AssignerRegularity.kFastRegular, PointerType: AssignerFunctionLocation.eLocal)
                .AddFunction("ChorusGuitarModDepth")
                .AddFunction("ChorusGuitarModDepth", AssignerRegularity.kFastRegular, PointerType: AssignerFunctionLocation.eLocal)
                .AddFunction("ChorusGuitarWidth")
                .AddFunction("ChorusGuitarWidth", AssignerRegularity.kFastRegular, PointerType: AssignerFunctionLocation.eLocal)
                .AddFunction("ChorusGuitarToneLow")
                .AddFunction("ChorusGuitarToneLow", AssignerRegularity.kFastRegular, PointerType: AssignerFunctionLocation.eLocal)
                .AddFunction("ChorusGuitarToneMid")
                .AddFunction("ChorusGuitarToneMid", AssignerRegularity.kFastRegular, PointerType: AssignerFunctionLocation.eLocal)
                .AddFunction("ChorusGuitarToneHigh")
                .AddFunction("ChorusGuitarToneHigh", AssignerRegularity.kFastRegular, PointerType: AssignerFunctionLocation.eLocal)
                .AddFunction("ChorusGuitarBassMode", AssignerRegularity.kFastRegular, PointerType: AssignerFunctionLocation.eLocal);
        }
        
        /// <summary>
        /// Returns the stereo chorus control group for one tablet instance. The
        /// tabletInstancePrefix tells instances apart, and groupSpec turns the resulting context
        /// name into the group id.
        /// </summary>
        private static PRIRORA.AssignerGroups.ControlGroup BuildChorusStereoControlGroup(PRIRORA.AssignerGroups.ControlGroupSpecifier groupSpec, string tabletInstancePrefix)
        {
            // The prefix is joined with no separator. A prefix of "T1" gives the context
            // "T1FxChorusStereo" and controls such as "T1FxChorusStereo.Mix", so any separator
            // must already be part of the prefix.
            string contextName = tabletInstancePrefix + "FxChorusStereo";
            // Mix, rate, depth and width each come as a control plus a matching Display control,
            // while the four voice-count controls have none. Every name reuses contextName, so
            // changing the prefix renames the group id and all twelve controls together.
            return new PRIRORA.AssignerGroups.ControlGroup(groupSpec.ToControlGroupId(contextName))
                .AddControl(contextName + ".Mix")
                .AddControl(contextName + ".MixDisplay")
                .AddControl(contextName + ".ModRate")
                .AddControl(contextName + ".ModRateDisplay")
                .AddControl(contextName + ".ModDepth")
                .AddControl(contextName + ".ModDepthDisplay")
                .AddControl(contextName + ".Width")
                .AddControl(contextName + ".WidthDisplay")
                .AddControl(contextName + ".VoicesTwo")
                .AddControl(contextName + ".VoicesFour")
                .AddControl(contextName + ".VoicesSix")
                .AddControl(contextName + ".VoicesEight");
        }
        
        /// <summary>
        /// Registers the stereo chorus functions under a fixed id and
        /// EffectsRackType.eChorusStereo. The id does not depend on any tablet prefix, so only
        /// groupSpec tells apart groups built by separate calls.
        /// </summary>
        private static FunctionGroup BuildChorusStereoFunctionGroup(FunctionGroupSpecifier groupSpec)
        {
            // Mix, rate, depth and width each get a default entry and a fast, local entry under
            // the same name. The four voice-count functions, which parallel the four Voices
            // controls, appear only in the fast, local form.
            return new EffectFunctionGroup(groupSpec.ToFunctionGroupId("FxChorusStereoFunctions"), EffectsRackType.eChorusStereo)
                .AddFunction("ChorusStereoMix")
                .AddFunction("ChorusStereoMix", AssignerRegularity.kFastRegular, PointerType: AssignerFunctionLocation.eLocal)
                .AddFunction("ChorusStereoModRate")
                .AddFunction("ChorusStereoModRate", AssignerRegularity.kFastRegular, PointerType: AssignerFunctionLocation.eLocal)
                .AddFunction("ChorusStereoModDepth")
                .AddFunction("ChorusStereoModDepth", AssignerRegularity.kFastRegular, PointerType: AssignerFunctionLocation.eLocal)
                .AddFunction("ChorusStereoWidth")
                .AddFunction("ChorusStereoWidth", AssignerRegularity.kFastRegular, PointerType: AssignerFunctionLocation.eLocal)
                .AddFunction("ChorusStereoVoicesTwo", AssignerRegularity.kFastRegular, PointerType: AssignerFunctionLocation.eLocal)
                .AddFunction("ChorusStereoVoicesFour", AssignerRegularity.kFastRegular, PointerType: AssignerFunctionLocation.eLocal)
                .AddFunction("ChorusStereoVoicesSix", AssignerRegularity.kFastRegular, PointerType: AssignerFunctionLocation.eLocal)
                .AddFunction("ChorusStereoVoicesEight", AssignerRegularity.kFastRegular, PointerType: AssignerFunctionLocation.eLocal);
        }
        /// <summary>
        /// Builds the vocal chorus control group with the same twelve control suffixes as the
        /// stereo group, under prefix + "FxChorusVocal". The two groups therefore differ only in
        /// their context string, and so in group id and control names.
        /// </summary>
        private static PRIRORA.AssignerGroups.ControlGroup BuildChorusVocalControlGroup(PRIRORA.AssignerGroups.ControlGroupSpecifier groupSpec, string tabletInstancePrefix)
        {
            string contextName = tabletInstancePrefix + "FxChorusVocal";
            return new PRIRORA.AssignerGroups.ControlGroup(groupSpec.ToControlGroupId(contextName))
                .AddControl(contextName + ".Mix")
                .AddControl(contextName + ".MixDisplay")
                .AddControl(contextName + ".ModRate")
                .AddControl(contextName + ".ModRateDisplay")
                .AddControl(contextName + ".ModDepth")
                .AddControl(contextName + ".ModDepthDisplay")
                .AddControl(contextName + ".Width")
                .AddControl(contextName + ".WidthDisplay")
                .AddControl(contextName + ".VoicesTwo")
                .AddControl(contextName + ".VoicesFour")
                .AddControl(contextName + ".VoicesSix")
                .AddControl(contextName + ".VoicesEight");
        }
        
        /// <summary>
        /// Works like the stereo function group, with paired mix, rate, depth and width entries
        /// plus four fast, local-only voice entries. It is tagged EffectsRackType.eChorusVocal, and
        /// groupSpec receives the fixed name FxChorusVocalFunctions.
        /// </summary>
        private static FunctionGroup BuildChorusVocalFunctionGroup(FunctionGroupSpecifier groupSpec)
        {
            return new EffectFunctionGroup(groupSpec.ToFunctionGroupId("FxChorusVocalFunctions"), EffectsRackType.eChorusVocal)
                .AddFunction("ChorusVocalMix")
                .AddFunction("ChorusVocalMix", AssignerRegularity.kFastRegular, PointerType: AssignerFunctionLocation.eLocal)
                .AddFunction("ChorusVocalModRate")
                .AddFunction("ChorusVocalModRate", AssignerRegularity.kFastRegular, PointerType: AssignerFunctionLocation.eLocal)
                .AddFunction("ChorusVocalModDepth")
                .AddFunction("ChorusVocalModDepth", AssignerRegularity.kFastRegular, PointerType: AssignerFunctionLocation.eLocal)
                .AddFunction("ChorusVocalWidth")
                .AddFunction("ChorusVocalWidth", AssignerRegularity.kFastRegular, PointerType: AssignerFunctionLocation.eLocal)
                .AddFunction("ChorusVocalVoicesTwo", AssignerRegularity.kFastRegular, PointerType: AssignerFunctionLocation.eLocal)
                .AddFunction("ChorusVocalVoicesFour", AssignerRegularity.kFastRegular, PointerType: AssignerFunctionLocation.eLocal)
                .AddFunction("ChorusVocalVoicesSix", AssignerRegularity.kFastRegular, PointerType: AssignerFunctionLocation.eLocal)
                .AddFunction("ChorusVocalVoicesEight", AssignerRegularity.kFastRegular, PointerType: AssignerFunctionLocation.eLocal);
        }
        /// <summary>
        /// Builds the de-esser control group for one tablet instance, using the same
        /// prefix-plus-context scheme as the chorus groups with the context FxDeEsser.
        /// </summary>
        private static PRIRORA.AssignerGroups.ControlGroup BuildDeEsserControlGroup(PRIRORA.AssignerGroups.ControlGroupSpecifier groupSpec, string tabletInstancePrefix)
        {
            string contextName = tabletInstancePrefix + "FxDeEsser";
            // Broad/Split and BP/HP are separate controls in pairs, Threshold, Ratio and Freq
            // carry Display partners, and two meter controls end the list. All fourteen names
            // begin with contextName followed by a dot.
            return new PRIRORA.AssignerGroups.ControlGroup(groupSpec.ToControlGroupId(contextName))
                .AddControl(contextName + ".Broad")
                .AddControl(contextName + ".Split")
                .AddControl(contextName + ".Threshold")
                .AddControl(contextName + ".ThresholdDisplay")
                .AddControl(contextName + ".Ratio")
                .AddControl(contextName + ".RatioDisplay")
                .AddControl(contextName + ".BP")
                .AddControl(contextName + ".HP")
                .AddControl(contextName + ".SideChainSoloButton")
                .AddControl(contextName + ".UseExternalKeyButton")
                .AddControl(contextName + ".Freq")
                .AddControl(contextName + ".FreqDisplay")
                .AddControl(contextName + ".AttenuationMeter")
                .AddControl(contextName + ".TabletAttentuationMeter");
        }
        
        /// <summary>
        /// Registers the de-esser functions under EffectsRackType.eDeEsser, with the fixed name
        /// FxDeEsserFunctions passed to groupSpec for the id.
        /// </summary>
        private static FunctionGroup BuildDeEsserFunctionGroup(FunctionGroupSpecifier groupSpec)
        {
            // Only the threshold, ratio, filter frequency and meter functions get a second, fast
            // and local entry. The mode, filter-type, side-chain listen and external-key functions
            // are added once with default arguments, so unlike the chorus voice functions they
            // have no fast, local form here.
            return new EffectFunctionGroup(groupSpec.ToFunctionGroupId("FxDeEsserFunctions"), EffectsRackType.eDeEsser)
                .AddFunction("DeEsserCompModeBroadBand")
                .AddFunction("DeEsserCompModeBandSplit")
                .AddFunction("DeEsserThresh")
                .AddFunction("DeEsserThresh", AssignerRegularity.kFastRegular, PointerType: AssignerFunctionLocation.eLocal)
                .AddFunction("DeEsserRatio")
                .AddFunction("DeEsserRatio", AssignerRegularity.kFastRegular, PointerType: AssignerFunctionLocation.eLocal)
                .AddFunction("DeEsserFilterTypeBandPass")
                .AddFunction("DeEsserFilterTypeHighPass")
                .AddFunction("DeEsserMomentaryScListen")
                .AddFunction("DeEsserUseExternalKey")
                .AddFunction("DeEsserFiltFreq")
                .AddFunction("DeEsserFiltFreq", AssignerRegularity.kFastRegular, PointerType: AssignerFunctionLocation.eLocal)
                .AddFunction("DeEsserMeter")
                .AddFunction("DeEsserMeter", AssignerRegularity.kFastRegular, PointerType: AssignerFunctionLocation.eLocal);
        }
    }
}
