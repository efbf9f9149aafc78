/*
 * Turns an effects-rack type into the two assigner structures a tablet needs: a control group that
 * lists named tablet controls, and a function group that lists the assignable effect parameters.
 * BuildControlGroup and BuildFunctionGroup switch on EffectsRackType and hand off to one private
 * builder per effect. Related variants share one builder that also gets the type, so that builder
 * can name or shape its output per variant. Control names are made by joining an optional tablet
 * instance prefix, an effect name and a control suffix. Types that no case matches give null, so
 * callers must check the result.
 */
using PRIRORA.AssignerGroups;
using PRIRORA.GraphicsAssignerLib;
using PRIRORA.NetworkTypes;

namespace PRIRORA.LiveTabletBridge.AssignerConfig
{
    public partial class TabletEffectsGroups : GroupBuilder
    {   
        /// <summary>
        /// Adds nothing beyond the base constructor; this class holds no instance state of its own.
        /// </summary>
        public TabletEffectsGroups() : base()
        {            
        }

        /// <summary>
        /// Empty, so this override adds no control groups itself. Groups for an effect come from
        /// the static BuildControlGroup call instead.
        /// </summary>
        protected override void BuildControlGroups()
        {
                 
        }

        /// <summary>
        /// Empty for the same reason as BuildControlGroups. Function groups come from the static
        /// BuildFunctionGroup.
        /// </summary>
        protected override void BuildFunctionGroups()
        {
        }
                
        /// <summary>
        /// Static entry point for control groups. It needs no GroupBuilder instance. The prefix is
        /// put in front of every generated name so several tablet instances of one effect get
        /// distinct control and group ids. With the default argument the names start directly with
        /// the effect name.
        /// </summary>
        public static ControlGroup BuildControlGroup(EffectsRackType type, ControlGroupSpecifier groupSpecifier, string tabletInstancePrefix = "")
        {
            // Each case returns straight away, so no case falls through to the next. Several
            // labels stacked on one return share a builder, and that builder is given the type so
            // it can tell the variants apart.
            switch (type)
            {
                case EffectsRackType.AmpCab:
                    return BuildAmpCabControlGroup(groupSpecifier, tabletInstancePrefix);

                // The three lettered ListenMicComp variants and both SoftSat variants share the
                // AutoGain layout. The builder puts the enum name into every control name, so each
                // variant still gets its own names. The plain ListenMicComp type is handled
                // further down by its own builder.
                case EffectsRackType.ListenMicCompA:
                case EffectsRackType.ListenMicCompB:
                case EffectsRackType.ListenMicCompC:
                case EffectsRackType.SoftSat:
                case EffectsRackType.SoftSatSide:
                    return BuildAutoGainControlGroup(groupSpecifier, type, tabletInstancePrefix);

                case EffectsRackType.AutoPan:
                    return BuildAutoPanControlGroup(groupSpecifier, tabletInstancePrefix);

                case EffectsRackType.BassAmp:
                    return BuildBassAmpControlGroup(groupSpecifier, tabletInstancePrefix);

                case EffectsRackType.BusComp:
                    return BuildBusCompControlGroup(groupSpecifier, tabletInstancePrefix);

                case EffectsRackType.ChorusBandsplit:
                    return BuildChorusBandsplitControlGroup(groupSpecifier, tabletInstancePrefix);

                case EffectsRackType.ChorusGuitar:
                    return BuildChorusGuitarControlGroup(groupSpecifier, tabletInstancePrefix);

                case EffectsRackType.ChorusStereo:
                    return BuildChorusStereoControlGroup(groupSpecifier, tabletInstancePrefix);

                case EffectsRackType.ChorusVocal:
                    return BuildChorusVocalControlGroup(groupSpecifier, tabletInstancePrefix);

                case EffectsRackType.DeEsser:
                    return BuildDeEsserControlGroup(groupSpecifier, tabletInstancePrefix);

                case EffectsRackType.Denoiser:
                    return BuildDeNoiserControlGroup(groupSpecifier, tabletInstancePrefix);

                case EffectsRackType.DrawEq:
                    return BuildDrawEqControlGroup(groupSpecifier, tabletInstancePrefix);

                // The shelf, peak and split dynamic EQ variants go to one builder, which is given
                // the type to tell them apart.
                case EffectsRackType.DynamicEqShelf:
                case EffectsRackType.DynamicEqPeak:
                case EffectsRackType.DynamicEqSplit:
                    return BuildDynamicEqControlGroup(groupSpecifier, type, tabletInstancePrefix);

                case EffectsRackType.Enhancer:
                    return BuildEnhancerControlGroup(groupSpecifier, tabletInstancePrefix);

                case EffectsRackType.FftAnalyser:
                    return BuildFftAnalyserControlGroup(groupSpecifier, tabletInstancePrefix);

                case EffectsRackType.FlangerBandsplit:
                    return BuildFlangerBandsplitControlGroup(groupSpecifier, tabletInstancePrefix);

                case EffectsRackType.FlangerClassic:
                    return BuildFlangerClassicControlGroup(groupSpecifier, tabletInstancePrefix);

                case EffectsRackType.FlangerEnvelope:
                    return BuildFlangerEnvelopeControlGroup(groupSpecifier, tabletInstancePrefix);

                case EffectsRackType.FlangerPanning:
                    return BuildFlangerPanningControlGroup(groupSpecifier, tabletInstancePrefix);

                case EffectsRackType.FunctionGenerator:
                    return BuildFunctionGeneratorControlGroup(groupSpecifier, tabletInstancePrefix);

                case EffectsRackType.GraphEq:
                    return BuildGraphEqControlGroup(groupSpecifier, tabletInstancePrefix);

                case EffectsRackType.JellyfishPhaseScope:
                    return BuildJellyfishPhaseScopeControlGroup(groupSpecifier, tabletInstancePrefix);

                case EffectsRackType.ListenMicComp:
                    return BuildListenMicCompControlGroup(groupSpecifier, tabletInstancePrefix);

                case EffectsRackType.LissajousPhaseScope:
                    return BuildLissajousPhaseScopeControlGroup(groupSpecifier, tabletInstancePrefix);

                // The three multi-tap delay variants share one builder. The mono and stereo simple
                // delays below share another. Both builders are given the type.
                case EffectsRackType.MultiTapDelayA:
                case EffectsRackType.MultiTapDelayB:
                case EffectsRackType.MultiTapDelayC:
                    return BuildMultiTapDelayControlGroup(groupSpecifier, type, tabletInstancePrefix);

                case EffectsRackType.SimpleDelayMono:
                case EffectsRackType.SimpleDelayStereo:
                    return BuildSimpleDelayControlGroup(groupSpecifier, type, tabletInstancePrefix);

                case EffectsRackType.MultiBandComp:
                    return BuildMultiBandCompControlGroup(groupSpecifier, tabletInstancePrefix);

                // The three MEq variants share one builder and pass the type along.
                case EffectsRackType.MEqASuperMix:
                case EffectsRackType.MEqCStudioRack:
                case EffectsRackType.MEqDJM900:
                    return BuildMEqControlGroup(groupSpecifier, type, tabletInstancePrefix);

                case EffectsRackType.MultiFormatMonitoring:
                    return BuildMultiFormatMonitoringControlGroup(groupSpecifier, tabletInstancePrefix);

                case EffectsRackType.ParametricEq:
                case EffectsRackType.ParametricEqTwelve:
                    return BuildParametricEqControlGroup(groupSpecifier, type, tabletInstancePrefix);

                case EffectsRackType.PhaserClassic:
                    return BuildPhaserClassicControlGroup(groupSpecifier, tabletInstancePrefix);

                case EffectsRackType.PitchShifter:
                    return BuildPitchShifterControlGroup(groupSpecifier, tabletInstancePrefix);

                case EffectsRackType.RackGate:
                    return BuildRackGateControlGroup(groupSpecifier, tabletInstancePrefix);

                // All six hall and room reverb sizes go to the hall builder. LeVerb, gated, plate
                // and degen reverbs each have a separate builder below.
                case EffectsRackType.ReverbHallSmall:
                case EffectsRackType.ReverbHallMedium:
                case EffectsRackType.ReverbHallLarge:
                case EffectsRackType.ReverbRoomSmall:
                case EffectsRackType.ReverbRoomMedium:
                case EffectsRackType.ReverbRoomLarge:
                    return BuildReverbHallControlGroup(groupSpecifier, type, tabletInstancePrefix);

                case EffectsRackType.LeVerb:
                    return BuildLeVerbControlGroup(groupSpecifier, tabletInstancePrefix);

                case EffectsRackType.ReverbGated:
                    return BuildReverbGatedControlGroup(groupSpecifier, tabletInstancePrefix);

                case EffectsRackType.ReverbPlate:
                    return BuildReverbPlateControlGroup(groupSpecifier, tabletInstancePrefix);

                case EffectsRackType.ReverbDegen:
                    return BuildReverbDegenControlGroup(groupSpecifier, tabletInstancePrefix);

                case EffectsRackType.SplMeter:
                    return BuildSplMeterControlGroup(groupSpecifier, tabletInstancePrefix);

                case EffectsRackType.StereoMonitoring:
                    return BuildStereoMonitoringControlGroup(groupSpecifier, tabletInstancePrefix);

                case EffectsRackType.SubSynth:
                    return BuildSubSynthControlGroup(groupSpecifier, tabletInstancePrefix);

                case EffectsRackType.TapeEcho:
                    return BuildTapeEchoControlGroup(groupSpecifier, tabletInstancePrefix);

                case EffectsRackType.TransferFunctionAnalyser:
                    return BuildTransferFunctionAnalyserControlGroup(groupSpecifier, tabletInstancePrefix);

                case EffectsRackType.TransientShaper:
                    return BuildTransientShaperControlGroup(groupSpecifier, tabletInstancePrefix);

                case EffectsRackType.PingPongDelay:
                    return BuildPingPongDelayControlGroup(groupSpecifier, tabletInstancePrefix);

                case EffectsRackType.VHD:
                    return BuildVhdControlGroup(groupSpecifier, tabletInstancePrefix);

            }

            // Reached only when no case matches the type. The caller gets null, not an empty
            // group.
            return null;
        }

        /// <summary>
        /// Function-group counterpart of BuildControlGroup. It takes no tablet prefix, so the
        /// function group built for an effect type does not depend on which tablet instance asks
        /// for it.
        /// </summary>
        public static FunctionGroup BuildFunctionGroup(EffectsRackType type, FunctionGroupSpecifier groupSpecifier)
        {
            // Maps the same effect types to their function builders and groups the same variants
            // together, though some cases are listed in a different order. A type with a
            // control-group case but no matching case here would get null from this method.
            switch (type)
            {
                case EffectsRackType.AmpCab:
                    return BuildAmpCabFunctionGroup(groupSpecifier);

                case EffectsRackType.ListenMicCompA:
                case EffectsRackType.ListenMicCompB:
                case EffectsRackType.ListenMicCompC:
                case EffectsRackType.SoftSat:
                case EffectsRackType.SoftSatSide:
                    return BuildAutoGainFunctionGroup(groupSpecifier, type);

                case EffectsRackType.AutoPan:
                    return BuildAutoPanFunctionGroup(groupSpecifier);

                case EffectsRackType.BassAmp:
                    return BuildBassAmpFunctionGroup(groupSpecifier);

                case EffectsRackType.BusComp:
                    return BuildBusCompFunctionGroup(groupSpecifier);

                case EffectsRackType.ChorusBandsplit:
                    return BuildChorusBandsplitFunctionGroup(groupSpecifier);

                case EffectsRackType.ChorusGuitar:
                    return BuildChorusGuitarFunctionGroup(groupSpecifier);

                case EffectsRackType.ChorusStereo:
                    return BuildChorusStereoFunctionGroup(groupSpecifier);

                case EffectsRackType.ChorusVocal:
                    return BuildChorusVocalFunctionGroup(groupSpecifier);

                case EffectsRackType.DeEsser:
                    return BuildDeEsserFunctionGroup(groupSpecifier);

                case EffectsRackType.Denoiser:
                    return BuildDeNoiserFunctionGroup(groupSpecifier);

                case EffectsRackType.DrawEq:
                    return BuildDrawEqFunctionGroup(groupSpecifier);

                case EffectsRackType.DynamicEqShelf:
                case EffectsRackType.DynamicEqPeak:
                case EffectsRackType.DynamicEqSplit:
                    return BuildDynamicEqFunctionGroup(groupSpecifier, type);

                case EffectsRackType.Enhancer:
                    return BuildEnhancerFunctionGroup(groupSpecifier);

                case EffectsRackType.FftAnalyser:
                    return BuildFftAnalyserFunctionGroup(groupSpecifier);

                case EffectsRackType.FlangerBandsplit:
                        return BuildFlangerBandsplitFunctionGroup(groupSpecifier);

                case EffectsRackType.FlangerClassic:
                    return BuildFlangerClassicFunctionGroup(groupSpecifier);

                case EffectsRackType.FlangerEnvelope:
                    return BuildFlangerEnvelopeFunctionGroup(groupSpecifier);

                case EffectsRackType.FlangerPanning:
                    return BuildFlangerPanningFunctionGroup(groupSpecifier);

                case EffectsRackType.FunctionGenerator:
                    return BuildFunctionGeneratorFunctionGroup(groupSpecifier);

                case EffectsRackType.GraphEq:
                    return BuildGraphEqFunctionGroup(groupSpecifier);

                case EffectsRackType.JellyfishPhaseScope:
                    return BuildJellyfishPhaseScopeFunctionGroup(groupSpecifier);

                case EffectsRackType.ListenMicComp:
                    return BuildListenMicCompFunctionGroup(groupSpecifier);

                case EffectsRackType.LissajousPhaseScope:
                    return BuildLissajousPhaseScopeFunctionGroup(groupSpecifier);

                case EffectsRackType.SimpleDelayMono:
                case EffectsRackType.SimpleDelayStereo:
                    return BuildSimpleDelayFunctionGroup(groupSpecifier, type);
                
                case EffectsRackType.MultiBandComp:
                    return BuildMultiBandCompFunctionGroup(groupSpecifier);

                case EffectsRackType.MultiTapDelayA:
                case EffectsRackType.MultiTapDelayB:
                case EffectsRackType.MultiTapDelayC:
                    return BuildMultiTapDelayFunctionGroup(groupSpecifier, type);

                case EffectsRackType.MultiFormatMonitoring:
                    return BuildMultiFormatMonitoringFunctionGroup(groupSpecifier);

                case EffectsRackType.MEqASuperMix:
                case EffectsRackType.MEqCStudioRack:
                case EffectsRackType.MEqDJM900:
                    return BuildMEqFunctionGroup(groupSpecifier, type);

                case EffectsRackType.ParametricEq:
                case EffectsRackType.ParametricEqTwelve:
                    return BuildParametricEqFunctionGroup(groupSpecifier, type);

                case EffectsRackType.PhaserClassic:
                    return BuildPhaserClassicFunctionGroup(groupSpecifier);

                case EffectsRackType.PitchShifter:
                    return BuildPitchShifterFunctionGroup(groupSpecifier);

                case EffectsRackType.RackGate:
                    return BuildRackGateFunctionGroup(groupSpecifier);

                case EffectsRackType.ReverbHallSmall:
                case EffectsRackType.ReverbHallMedium:
                case EffectsRackType.ReverbHallLarge:
                case EffectsRackType.ReverbRoomSmall:
                case EffectsRackType.ReverbRoomMedium:
                case EffectsRackType.ReverbRoomLarge:
                    return BuildReverbHallFunctionGroup(groupSpecifier, type);

                case EffectsRackType.LeVerb:
                    return BuildLeVerbFunctionGroup(groupSpecifier);

                case EffectsRackType.ReverbGated:
                    return BuildReverbGatedFunctionGroup(groupSpecifier);

                case EffectsRackType.ReverbPlate:
                    return BuildReverbPlateFunctionGroup(groupSpecifier);

                case EffectsRackType.ReverbDegen:
                    return BuildReverbDegenFunctionGroup(groupSpecifier);

                case EffectsRackType.SplMeter:
                    return BuildSplMeterFunctionGroup(groupSpecifier);

                case EffectsRackType.StereoMonitoring:
                    return BuildStereoMonitoringFunctionGroup(groupSpecifier);

                case EffectsRackType.SubSynth:
                    return BuildSubSynthFunctionGroup(groupSpecifier);

                case EffectsRackType.TapeEcho:
                    return BuildTapeEchoFunctionGroup(groupSpecifier);

                case EffectsRackType.TransientShaper:
                    return BuildTransientShaperFunctionGroup(groupSpecifier);

                case EffectsRackType.TransferFunctionAnalyser:
                    return BuildTransferFunctionAnalyserFunctionGroup(groupSpecifier);

                case EffectsRackType.PingPongDelay:
                    return BuildPingPongDelayFunctionGroup(groupSpecifier);

                case EffectsRackType.VHD:
                    return BuildVhdFunctionGroup(groupSpecifier);
            }

            // Returns null for any type with no case above, as BuildControlGroup does.
            return null;
        }


        //----------------------------
        // FxAmpCab
        //----------------------------

        //==========================================================================================
        // BuildAmpCabControlGroup()
        // Add AmpCab controls to a Control Group
        //
        private static ControlGroup BuildAmpCabControlGroup(ControlGroupSpecifier groupSpec, string tabletInstancePrefix)
        {
            // The name is a fixed literal rather than built from the type, because AmpCab has only
            // one variant.
            string effectName = tabletInstancePrefix + "FxAmpCab";

            // The group id comes from the specifier and the prefixed effect name. For example, the
            // prefix "Left" gives the name "LeftFxAmpCab", and that name is used for the id and
            // for every control below.
            ControlGroup controlGroup = new ControlGroup(groupSpec.ToControlGroupId(effectName), AssignerControlLocation.Main);

            // Each parameter adds a Bar control and then a Display control. Eight parameters give
            // sixteen controls in one flat group: pre-gain, buzz, punch, crunch, drive, low, high
            // and post-gain.
            controlGroup.AddControl(effectName + ".PreGainBar");
            controlGroup.AddControl(effectName + ".PreGainDisplay");

            controlGroup.AddControl(effectName + ".BuzzBar");
            controlGroup.AddControl(effectName + ".BuzzDisplay");

            controlGroup.AddControl(effectName + ".PunchBar");
            controlGroup.AddControl(effectName + ".PunchDisplay");

            controlGroup.AddControl(effectName + ".CrunchBar");
            controlGroup.AddControl(effectName + ".CrunchDisplay");

            controlGroup.AddControl(effectName + ".DriveBar");
            controlGroup.AddControl(effectName + ".DriveDisplay");

            controlGroup.AddControl(effectName + ".LowBar");
            controlGroup.AddControl(effectName + ".LowDisplay");

            controlGroup.AddControl(effectName + ".HighBar");
            controlGroup.AddControl(effectName + ".HighDisplay");

            controlGroup.AddControl(effectName + ".PostGainBar");
            controlGroup.AddControl(effectName + ".PostGainDisplay");

            return controlGroup;
        }

        //==========================================================================================
        // BuildAmpCabFunctionGroup()
        // Adds functions for AmpCab
        //
        private static FunctionGroup BuildAmpCabFunctionGroup(FunctionGroupSpecifier groupSpec)
        {
            // The group id is built from the fixed "FxAmpCabFunctions", with no tablet prefix.
            // AddFunction returns the group, so the calls are chained and the last call's result
            // is returned. Each parameter name is added twice in a row, in the same parameter
            // order as the control group. That gives sixteen entries, all relative with zero for
            // both numeric arguments.
            return new PRIRORA.GraphicsAssignerLib.EffectFunctionGroup(groupSpec.ToFunctionGroupId("FxAmpCabFunctions"), EffectsRackType.AmpCab, null)
                .AddFunction("AmpCabPreGain", AssignerRegularity.Relative, 0, 0).AddFunction("AmpCabPreGain", AssignerRegularity.Relative, 0, 0) 
                .AddFunction("AmpCabBuzz", AssignerRegularity.Relative, 0, 0).AddFunction("AmpCabBuzz",     AssignerRegularity.Relative, 0, 0) 
                .AddFunction("AmpCabPunch", AssignerRegularity.Relative, 0, 0).AddFunction("AmpCabPunch",     AssignerRegularity.Relative, 0, 0)                             
                .AddFunction("AmpCabCrunch",   AssignerRegularity.Relative, 0, 0).AddFunction("AmpCabCrunch",   AssignerRegularity.Relative, 0, 0) 
                .AddFunction("AmpCabDrive",   AssignerRegularity.Relative, 0, 0).AddFunction("AmpCabDrive",   AssignerRegularity.Relative, 0, 0) 
                .AddFunction("AmpCabLow",   AssignerRegularity.Relative, 0, 0).AddFunction("AmpCabLow",  AssignerRegularity.Relative, 0, 0) 
                .AddFunction("AmpCabHigh",  AssignerRegularity.Relative, 0, 0).AddFunction("AmpCabHigh",   AssignerRegularity.Relative, 0, 0) 
                .AddFunction("AmpCabPostGain", AssignerRegularity.Relative, 0, 0).AddFunction("AmpCabPostGain", AssignerRegularity.Relative, 0, 0);
        }





        //----------------------------
        // FxAutoGain
        //----------------------------

        //==========================================================================================
        // BuildAutoGainControlGroup()
        // Add AutoGain controls to a Control Group
        //
        private static ControlGroup BuildAutoGainControlGroup(ControlGroupSpecifier groupSpec, EffectsRackType type, string tabletInstancePrefix)
        {
            // Adding the enum to the string uses its member name. For example, the prefix "Left"
            // with type SoftSat gives "LeftFxSoftSat". This is what keeps the ids of the five
            // shared variants apart.
            string effectName = tabletInstancePrefix + "Fx" + type;

            // The outer group gets no controls of its own. It only holds the two subgroups added
            // below, so anything reading it has to walk the nested groups.
            ControlGroup main = new ControlGroup(groupSpec.ToControlGroupId(effectName), AssignerControlLocation.Main);

            // The subgroup id appends ".Control" to the effect name. This keeps it separate from
            // the outer group's id and from the ".Panel" subgroup's id, which are all made by the
            // same specifier.
            ControlGroup controls = new ControlGroup(groupSpec.ToControlGroupId(effectName + ".Control"), AssignerControlLocation.Main);
            controls.AddControl(effectName + ".Gain");
            controls.AddControl(effectName + ".GainDisplay");
            controls.AddControl(effectName + ".Group1");
            controls.AddControl(effectName + ".Group2");

            // The control subgroup is attached before the panel, so it comes first in the outer
            // group.
            main.AddControlGroup(controls);

            // The panel holds the per-channel controls, kept apart from the overall gain and group
            // controls above.
            ControlGroup panel = new ControlGroup(groupSpec.ToControlGroupId(effectName + ".Panel"), AssignerControlLocation.Main);
            // The loop runs from 1 to 12 inclusive, one pass per channel strip. At six controls
            // per pass the panel ends up with 72 controls.
            for (int c = 1; c <= 12; c++)
            {
                // The channel number goes into the middle or end of each name. For c = 3 with
                // effect name "FxSoftSat" this gives "FxSoftSat.C3Title", "FxSoftSat.Meter3",
                // "FxSoftSat.Weight3", "FxSoftSat.Weight3Display", "FxSoftSat.In3" and
                // "FxSoftSat.Mute3".
                panel.AddControl(effectName + ".C" + c + "Title");
                panel.AddControl(effectName + ".Meter" + c);
                panel.AddControl(effectName + ".Weight" + c);
                panel.AddControl(effectName + ".Weight" + c + "Display");
                panel.AddControl(effectName + ".In" + c);
                panel.AddControl(effectName + ".Mute" + c);
            }

            // The panel is attached only after all twelve channels have been added, so the
            // subgroup is complete when it joins the outer group.
            main.AddControlGroup(panel);

            // Returns the outer group, which holds the control subgroup and then the panel
            // subgroup.
            return main;
        }
    }
}
