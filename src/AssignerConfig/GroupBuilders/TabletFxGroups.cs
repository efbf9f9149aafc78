using PRIRORA.NetworkTypes;

using PRIRORA.AssignerGroups;
using PRIRORA.AssignerLib;
using NTtoPT = PRIRORA.NetworkTypes.EffectsRackType;

namespace PRIRORA.LiveTabletBridge.AssignerConfig.GroupBuilders
{
    /// <summary>
    /// This builder covers the tablet's on-screen effects page: one group per rack type in the
    /// list, plus a deallocation entry and a spectralyser mode toggle.
    /// </summary>
    internal class TabletFxGroups : GroupBuilder
    {
        private readonly string m_instancePrefix;

        public const string TopLevelFunctionGroupName = "TabletFXFunctions";

        public TabletFxGroups(string instPrefix)
        {
            this.m_instancePrefix = instPrefix;
        }


        /// <summary>
        /// Both the control tree and the function tree walk this list in the same order, so each
        /// rack type gets a matching control group and function group. Adding or removing a type
        /// here changes both trees at once.
        /// </summary>
        private static readonly NTtoPT[] s_effectsRackTypes = 
        {
            NTtoPT.Channel_Eq,                 NTtoPT.Dynamics_Gate,              NTtoPT.Dynamics_Compressor,         NTtoPT.Dynamics_TransientDesigner,  NTtoPT.Dynamics_DynamicEQ,                 NTtoPT.Dynamics_DeEsser,          NTtoPT.Dynamics_MaximizerAlpha,
            NTtoPT.Channel_HPF,                NTtoPT.Channel_Pan,                NTtoPT.Channel_DirectOut,           NTtoPT.Delay_Mono,                  NTtoPT.Delay_Stereo,                        NTtoPT.Delay_Tapped,              NTtoPT.Delay_MonoMatrix,

            NTtoPT.Reverb_Room,                NTtoPT.Reverb_Chamber,             NTtoPT.Reverb_Bright,               NTtoPT.Reverb_Plate,                NTtoPT.Reverb_Ambi,                         NTtoPT.Reverb_Hall,               NTtoPT.Reverb_Nonlinear,
            NTtoPT.Grand_Sampler,              NTtoPT.Grand_Piano,                NTtoPT.Grand_Mellotron,             NTtoPT.Grand_ChurchOrgan,           NTtoPT.Grand_Harmony,                       NTtoPT.Grand_Strings,             NTtoPT.Grand_DreamPad,
            NTtoPT.Grand_DSPSynth,             NTtoPT.Grand_Horn,                 NTtoPT.Grand_Sitar,                                                 NTtoPT.Grand_Choir,                         NTtoPT.Grand_Trumpet,             NTtoPT.Grand_Guitar,
            NTtoPT.Grand_Toy,                  NTtoPT.Grand_THX,                  NTtoPT.Reverb_PlusRoom,             NTtoPT.Reverb_PlusHall,             NTtoPT.FX_Reverb,
            NTtoPT.FX_StereoDelay,             NTtoPT.FX_TapDelay,                NTtoPT.FX_Chorus,                   NTtoPT.FX_Flanger,                  NTtoPT.FX_Phaser,                           NTtoPT.FX_Tremolo,                NTtoPT.FX_Distort,
            NTtoPT.FX_PitchShifter,            NTtoPT.FX_Grand,                   NTtoPT.FX_VCO,                                                      NTtoPT.FX_Crusher,                          NTtoPT.FX_EnvelopeFilter,         NTtoPT.FX_KarelFilter,
            NTtoPT.FX_VocalTune,               NTtoPT.Grand_SD1_HumanScreamer,    NTtoPT.FX_DigitalFormantFilter,     NTtoPT.FX_Filter,                   NTtoPT.FX_Sweeper,                          NTtoPT.FX_MonoFilterBank,         NTtoPT.FX_StereoFilterBank,
            NTtoPT.Shape_Dynamic,              NTtoPT.FX_DelayTransient,          NTtoPT.Bus_StereoEq,                NTtoPT.Output_Eq
        };


        private static bool s_functionsCreated = false;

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
            // Control groups are named with the instance prefix and are rebuilt on every call,
            // unlike the function groups. That lets several bridge instances each own a separate
            // control tree.
            var topLevelCtrlGroup = new ControlGroup(new ControlGroupId
                                                     (
                                                          prefix:          this.m_instancePrefix + "TabletFXScreen",
                                                          regularity:      AssignerRegularity.PREVIEW_AND_PATCH,
                                                          controllerIndex: 1,
                                                          controllerId:    0
                                                     ),
                                                     controlLocation: AssignerControlLocation.NETWORK);

            // The deallocation control is added before the rack subgroups and uses the same prefix
            // they are given.
            topLevelCtrlGroup.AddControl(this.m_instancePrefix + "DSPDeallocated", null, null, null, null);


            // This specifier, preview and patch with controller index 1 and id 0, matches the
            // top-level group's id. It is shared by every rack subgroup.
            var groupSpec = new ControlGroupSpecifier(AssignerRegularity.PREVIEW_AND_PATCH, 1, 0);

            foreach (var effectsRackType in s_effectsRackTypes)
            {
                topLevelCtrlGroup.AddControlGroup(this.BuildControlGroupForLive(effectsRackType, groupSpec, this.m_instancePrefix));
            }
        }


        private void BuildSmallScreenOnscreenFxFunctionGroups()
        {
            // Function groups are built once per process, because the flag is static and so is
            // shared by every instance. A later instance, even with a different prefix, adds no
            // function groups and leaves the spectralyser id as first set.
            if (s_functionsCreated) { return; }

            var spectralyserMode = new ToggleSwitchFunction("SpectralyserMode",
                                                            AssignerRegularity.FUNCTION,
                                                            index:        0,
                                                            id:           0,
                                                            namesForDisp: new[] { "Spectr", "Spectralyser Mode" }, 
                                                            hasTracked:   false);

            // The id is kept in a static field so it outlives this builder. It is assigned before
            // the flag is set, so once the flag reads true the id is already set.
            s_spectralyserModeFunctionId = spectralyserMode.Id;
            s_functionsCreated = true;

            // This makes one top-level function group per specifier returned for
            // TABLET_FX_FUNCTION. Each group gets its own DSPDeallocated function and its own full
            // set of rack subgroups.
            foreach (var groupSpec in GetFunctionGroupSpecifiers(AssignerRegularity.TABLET_FX_FUNCTION, null, null, 0, null))
            {
                var topLevelFuncGroup = new FunctionGroup(groupSpec.ToFunctionGroupId(TopLevelFunctionGroupName));
                // Function names are not prefixed, which fits with them being built only once for
                // all instances.
                topLevelFuncGroup.AddFunction("DSPDeallocated", AssignerRegularity.TABLET_FX_FUNCTION, null, index: 0, locationOverride: AssignerFunctionLocation.NETWORK);

                foreach (var effectsRackType in s_effectsRackTypes)
                {
                    topLevelFuncGroup.AddFunctionGroup(this.BuildFunctionGroupForLive(effectsRackType, groupSpec), null);
                }
            }
        }


        /// <summary>
        /// Building each rack type's groups is handed to TabletEffectsGroups. The tablet prefix is
        /// passed on so the control names stay unique to this instance.
        /// </summary>
        private ControlGroup BuildControlGroupForLive(NTtoPT effectsRackType, ControlGroupSpecifier groupSpec, string tabletPrefix)
        {
            return TabletEffectsGroups.BuildControlGroup(effectsRackType, groupSpec, tabletPrefix);
        }


        private FunctionGroup BuildFunctionGroupForLive(NTtoPT effectsRackType, FunctionGroupSpecifier groupSpec)
        {
            return TabletEffectsGroups.BuildFunctionGroup(effectsRackType, groupSpec);
        }
    }
}
