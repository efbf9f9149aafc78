/*
 * Builds the assigner control-group and function-group trees for the tablet's on-screen effects
 * screen. Both trees share one shape: a top-level group with a "DSPDeallocated" entry, plus one
 * child group per effects rack type in a fixed list. Each child is built by TabletEffectsGroups.
 * The control tree is built per instance under the instance prefix. The function tree is built
 * once for all instances, guarded by a static flag; that pass also creates a spectralyser-mode
 * toggle and stores its id in a static field.
 */
using PRIRORA.NetworkTypes;

using PRIRORA.AssignerGroups;
using PRIRORA.AssignerLib;

namespace PRIRORA.LiveTabletBridge.AssignerConfig.GroupBuilders
{
    internal class TabletFxGroups : GroupBuilder
    {
        /// <summary>
        /// Prepended to the control group prefix and the DSPDeallocated control name so that
        /// several instances keep distinct control names; the function groups never use it.
        /// </summary>
        private readonly string m_instancePrefix;

        /// <summary>
        /// Name given to each top-level function group, one per specifier from
        /// GetFunctionGroupSpecifiers.
        /// </summary>
        public const string TopLevelFunctionGroupName = "TabletFXFunctions";

        public TabletFxGroups(string instPrefix)
        {
            this.m_instancePrefix = instPrefix;
        }


        /// <summary>
        /// The control tree and the function tree both walk this same array, so each rack type gets
        /// a control group and a function group, added in this order.
        /// </summary>
        private static readonly EffectsRackType[] s_effectsRackTypes = 
        {
            EffectsRackType.AmpCab,                     EffectsRackType.ListenMicCompA,             EffectsRackType.ListenMicCompB,             EffectsRackType.ListenMicCompC,             EffectsRackType.SoftSat,                    EffectsRackType.SoftSatSide,                EffectsRackType.AutoPan,
            EffectsRackType.BassAmp,                    EffectsRackType.BusComp,                    EffectsRackType.ChorusBandsplit,            EffectsRackType.ChorusGuitar,               EffectsRackType.ChorusStereo,               EffectsRackType.ChorusVocal,                EffectsRackType.DeEsser,
            EffectsRackType.Denoiser,                   EffectsRackType.DrawEq,                     EffectsRackType.DynamicEqShelf,             EffectsRackType.DynamicEqPeak,              EffectsRackType.DynamicEqSplit,             EffectsRackType.Enhancer,                   EffectsRackType.FftAnalyser,
            EffectsRackType.FlangerBandsplit,           EffectsRackType.FlangerClassic,             EffectsRackType.FlangerEnvelope,            EffectsRackType.FlangerPanning,             EffectsRackType.FunctionGenerator,          EffectsRackType.GraphEq,                    EffectsRackType.JellyfishPhaseScope,
            EffectsRackType.ListenMicComp,              EffectsRackType.LissajousPhaseScope,        EffectsRackType.MultiTapDelayA,             EffectsRackType.MultiTapDelayB,             EffectsRackType.MultiTapDelayC,             EffectsRackType.SimpleDelayMono,            EffectsRackType.SimpleDelayStereo,
            EffectsRackType.MultiBandComp,              EffectsRackType.MEqASuperMix,               EffectsRackType.MEqCStudioRack,             EffectsRackType.MEqDJM900,                  EffectsRackType.MultiFormatMonitoring,      EffectsRackType.ParametricEq,               EffectsRackType.ParametricEqTwelve,
            EffectsRackType.PhaserClassic,              EffectsRackType.PitchShifter,               EffectsRackType.RackGate,                   EffectsRackType.ReverbHallSmall,            EffectsRackType.ReverbHallMedium,           EffectsRackType.ReverbHallLarge,            EffectsRackType.ReverbRoomSmall,
            EffectsRackType.ReverbRoomMedium,           EffectsRackType.ReverbRoomLarge,            EffectsRackType.LeVerb,                     EffectsRackType.ReverbGated,                EffectsRackType.ReverbPlate,                EffectsRackType.ReverbDegen,                EffectsRackType.SplMeter,
            EffectsRackType.StereoMonitoring,           EffectsRackType.SubSynth,                   EffectsRackType.TapeEcho,                   EffectsRackType.TransferFunctionAnalyser,   EffectsRackType.TransientShaper,            EffectsRackType.PingPongDelay,              EffectsRackType.VHD
        };


        /// <summary>
        /// Static, so it is shared by every TabletFxGroups instance: the first instance to build
        /// function groups creates them, and later instances skip the work.
        /// </summary>
        private static bool s_functionsCreated = false;

        /// <summary>
        /// Holds the Id of the SpectralyserMode toggle once the first function build has run; until
        /// then it keeps its default value.
        /// </summary>
        private static NetworkTypes.FunctionId s_spectralyserModeFunctionId;


        protected override void BuildControlGroups()
        {
            this.BuildSmallScreenOnscreenFxControlGroups();
        }


        protected override void BuildFunctionGroups()
        {
            this.BuildSmallScreenOnscreenFxFunctionGroups();
        }


        private void BuildSmallScreenOnscreenFxControlGroups()
        {
            // The controller index 1 and id 0 match the specifier built below, so the per-rack
            // child groups use the same controller slot as this parent.
            var topLevelCtrlGroup = new ControlGroup(new ControlGroupId
                                                     (
                                                          prefix:          this.m_instancePrefix + "TabletFXScreen",
                                                          regularity:      AssignerRegularity.PREVIEW_AND_PATCH,
                                                          controllerIndex: 1,
                                                          controllerId:    0
                                                     ),
                                                     controlLocation: AssignerControlLocation.NETWORK);

            // Every argument after the name is null; the control is added under the prefixed name
            // "DSPDeallocated", which has no prefix on the function side.
            topLevelCtrlGroup.AddControl(this.m_instancePrefix + "DSPDeallocated", null, null, null, null);


            // A single specifier is shared by all rack types, unlike the function side, which
            // loops over several specifiers.
            var groupSpec = new ControlGroupSpecifier(AssignerRegularity.PREVIEW_AND_PATCH, 1, 0);

            foreach (var effectsRackType in s_effectsRackTypes)
            {
                topLevelCtrlGroup.AddControlGroup(this.BuildControlGroupForLive(effectsRackType, groupSpec, this.m_instancePrefix));
            }
        }


        private void BuildSmallScreenOnscreenFxFunctionGroups()
        {
            // Makes the function build idempotent across instances and repeated calls.
            if (s_functionsCreated) { return; }

            var spectralyserMode = new ToggleSwitchFunction("SpectralyserMode",
                                                            AssignerRegularity.FUNCTION,
                                                            index:        0,
                                                            id:           0,
                                                            namesForDisp: new[] { "Spectr", "Spectralyser Mode" }, 
                                                            hasTracked:   false);

            // The flag is set before the group loop runs, so if building a group throws, later
            // calls still return early and do not retry.
            s_spectralyserModeFunctionId = spectralyserMode.Id;
            s_functionsCreated = true;

            // One top-level function group is built per returned specifier; if none are returned,
            // no groups are built, but the flag and toggle id are already set.
            foreach (var groupSpec in GetFunctionGroupSpecifiers(AssignerRegularity.TABLET_FX_FUNCTION, null, null, 0, null))
            {
                var topLevelFuncGroup = new FunctionGroup(groupSpec.ToFunctionGroupId(TopLevelFunctionGroupName));
                // Name and index 0 match the DSPDeallocated control added to the control tree,
                // with the function placed at the network location.
                topLevelFuncGroup.AddFunction("DSPDeallocated", AssignerRegularity.TABLET_FX_FUNCTION, null, index: 0, location: AssignerFunctionLocation.NETWORK);

                foreach (var effectsRackType in s_effectsRackTypes)
                {
                    topLevelFuncGroup.AddFunctionGroup(this.BuildFunctionGroupForLive(effectsRackType, groupSpec), null);
                }
            }
        }


        /// <summary>
        /// Passes the instance prefix through so the rack's controls are named under this instance.
        /// </summary>
        private ControlGroup BuildControlGroupForLive(EffectsRackType effectsRackType, ControlGroupSpecifier groupSpec, string tabletPrefix)
        {
            return TabletEffectsGroups.BuildControlGroup(effectsRackType, groupSpec, tabletPrefix);
        }


        /// <summary>
        /// Takes no prefix, in line with the function tree being built once for all instances.
        /// </summary>
        private FunctionGroup BuildFunctionGroupForLive(EffectsRackType effectsRackType, FunctionGroupSpecifier groupSpec)
        {
            return TabletEffectsGroups.BuildFunctionGroup(effectsRackType, groupSpec);
        }
    }
}
