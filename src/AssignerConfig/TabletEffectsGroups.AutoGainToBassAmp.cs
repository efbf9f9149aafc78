/*
 * Builds the tablet assigner layouts for an auto gain rack, an auto pan effect and a bass amp.
 * Control groups list named controls under an id that carries the tablet instance prefix, and
 * function groups list assigner functions slot by slot, with a LEFT/RIGHT pair filling two slots
 * for one parameter. The auto gain group nests a control subgroup and the first page of channel
 * panels, and when there is more than one page it also builds a page-select radio group that names
 * every panel page. Unused slots are filled with the no-function id so each page keeps a fixed
 * shape.
 */
using System.Globalization;
using System.Linq;
using PRIRORA.GraphicsAssignerLib;
using LedColour = PRIRORA.NetworkTypes.LedColourType;

namespace PRIRORA.LiveTabletBridge.AssignerConfig
{
    using System.Collections.Generic;
    using AssignerGroups;
    using NetworkTypes;

    public partial class TabletEffectsGroups : GroupBuilder
    {
        /// <summary>
        /// Channel count comes from the rack type and is split into pages of 12. The returned
        /// top-level group holds the control subgroup and the page-1 panel group, and later pages
        /// are reached only by the ids the radio group names.
        /// </summary>
        private static FunctionGroup BuildAutoGainFunctionGroup( FunctionGroupSpecifier groupSpec, EffectsRackType type)
        {
            // Any rack type not listed keeps 0 channels, so pages is 0. Then no panel or radio
            // group is built, and the control subgroup gets its PostGain pair plus two padding
            // slots from the loop at 46.
            var channels = 0;
            switch( type)
            {
                case EffectsRackType.ListenMicCompA: channels = 4; break;
                case EffectsRackType.ListenMicCompB: channels = 8; break;
                case EffectsRackType.ListenMicCompC: channels = 12; break;
                case EffectsRackType.SoftSat: channels = 16; break;
                case EffectsRackType.SoftSatSide: channels = 24; break;
            }

            // Ceiling division by the 12 channels per page: 4 or 12 channels give 1 page, while 16
            // or 24 give 2 (16 / 12 = 1, remainder 4 adds 1).
            var pages = channels / 12 + (channels % 12 > 0 ? 1 : 0);

            var group = new EffectFunctionGroup( groupSpec.ToFunctionGroupId("Fx" + type + "Functions"), type, type + ".Visible");

            // The control subgroup always starts with the PostGain pair in its first two slots,
            // and the next two slots hold either padding or page selectors.
            var controls = new EffectFunctionGroup( groupSpec.ToFunctionGroupId( type + ".ControlFunctions"), type);
            group.AddFunctionGroup( controls);

            controls.AddFunction( type + "PostGain", AssignerRegularity.BOTH_ASSISTANT_REG_ONLY) // LEFT
                .AddFunction( type + "PostGain", AssignerRegularity.BOTH_ASSISTANT_REG_ONLY) // RIGHT
                ;

            // With a single page there is nothing to select, so the two selector slots are padded.
            if( pages == 1)
                controls.AddFunction( GroupBuilder.NoFunctionId) // LEFT
                    .AddFunction( GroupBuilder.NoFunctionId); // RIGHT
            else
            {
                // One local select function per page. Its name, "Select" + type + "Page" + p, must
                // match the name passed in the radio group details at 82.
                for (var p = 1; p <= pages; ++p)
                    controls.AddFunction("Select" + type + "Page" + p, null, null, null, AssignerFunctionLocation.LOCAL_FN);

                // Pads the selector slots up to two. With 2 pages it adds nothing, and with 0
                // pages it adds two padding slots.
                for (var p = pages; p < 2; ++p)
                    controls.AddFunction( GroupBuilder.NoFunctionId);
            }

            // Each page gets its own panel group id ending in "." + p. Only page 1 is attached to
            // the top-level group, under the "PanelFunctions" name the radio group also uses.
            for (var p = 1; p <= pages; ++p)
            {
                var functionGroup = new EffectFunctionGroup( groupSpec.ToFunctionGroupId( type + ".PanelFunctions." + p), type);
                if( p == 1)
                    group.AddFunctionGroup( functionGroup, "PanelFunctions");

                // Every page always has 12 rows of six slots, 72 in all, whether or not the
                // channels fill it.
                for (int n = 0; n < 12; ++n) // 12 channels per page
                {
                    // Zero-based channel index across pages. For SoftSat with 16 channels, page 2
                    // row n = 3 gives 3 + 12 = 15, the last channel, and rows 4 to 11 on that page
                    // are padded.
                    var chan = n + (p - 1) * 12;
                    if( chan < channels)
                    {
                        // The display label uses the 1-based channel number in invariant culture,
                        // so channel 15 shows "16". Meter, PreGain pair, ChannelIn and ChannelMute
                        // are each given the channel index as their last argument.
                        functionGroup.AddFunction(CommonFunctionStore.GetDisplayFunctionId((chan + 1).ToString(CultureInfo.InvariantCulture)))
                            .AddFunction( type + "Meter", AssignerRegularity.BOTH_ASSISTANT_REG_ONLY, 0, chan)
                            .AddFunction( type + "PreGain", AssignerRegularity.BOTH_ASSISTANT_REG_ONLY, 0, chan) // LEFT
                            .AddFunction( type + "PreGain", AssignerRegularity.BOTH_ASSISTANT_REG_ONLY, 0, chan) // RIGHT
                            .AddFunction( type + "ChannelIn", AssignerRegularity.BOTH_ASSISTANT_REG_ONLY, 0, chan)
                            .AddFunction( type + "ChannelMute", AssignerRegularity.BOTH_ASSISTANT_REG_ONLY, 0, chan);
                    }
                    else
                        functionGroup.AddFunction( GroupBuilder.NoFunctionId)
                            .AddFunction( GroupBuilder.NoFunctionId)
                            .AddFunction( GroupBuilder.NoFunctionId) // LEFT
                            .AddFunction( GroupBuilder.NoFunctionId) // RIGHT
                            .AddFunction( GroupBuilder.NoFunctionId)
                            .AddFunction( GroupBuilder.NoFunctionId);
                }
            }

            // Page selection is only wired up when there is more than one page to switch between.
            if( pages > 1)
            {
                var functions = new List<RadioGroupSelectionFunctions.FunctionDetails>();
                // Page details pair each select function name from 43 with the page number as a
                // string and the matching panel group suffix from 52.
                for (int n = 1; n <= pages; ++n)
                    functions.Add( new RadioGroupSelectionFunctions.FunctionDetails("Select" + type + "Page" + n, new string[] { n.ToString(CultureInfo.InvariantCulture) }, type + ".PanelFunctions." + n, null));

                // The new object is not stored. It gets the spec's regularity, regular flag and
                // index, the top-level group name, the "PanelFunctions" slot name and the page
                // details.
                new RadioGroupSelectionFunctions( groupSpec.Regularity, groupSpec.Regular, groupSpec.Index, group.Id.Name, "PanelFunctions", new FunctionGroupSpecifier[] { groupSpec }, functions.ToArray());
            }

            return group;
        }

        /// <summary>
        /// Control ids are the instance prefix plus "FxAutoPan" plus a suffix, which keeps
        /// different tablet instances apart. The group lists 23 controls.
        /// </summary>
        private static ControlGroup BuildAutoPanControlGroup( ControlGroupSpecifier groupSpec, string tabletInstancePrefix)
        {
            var id = tabletInstancePrefix + "FxAutoPan";
            return new ControlGroup( groupSpec.ToControlGroupId( id))
                .AddControl( id + ".Offset")
                .AddControl( id + ".OffsetLabel")
                .AddControl( id + ".Width")
                .AddControl( id + ".WidthLabel")
                .AddControl( id + ".Rate")
                .AddControl( id + ".RateLabel")
                .AddControl( id + ".Sin")
                .AddControl( id + ".Tri")
                .AddControl( id + ".SwLeftRight")
                .AddControl( id + ".SwRightLeft")
                .AddControl( id + ".ResetL")
                .AddControl( id + ".ResetCenterL")
                .AddControl( id + ".ResetCenterR")
                .AddControl( id + ".ResetR")
                .AddControl( id + ".Steps")
                .AddControl( id + ".StepsLabel")
                .AddControl( id + ".Smoothing")
                .AddControl( id + ".SmoothingLabel")
                .AddControl( id + ".BPM")
                .AddControl( id + ".NoteValue")
                .AddControl( id + ".TempoLink")
                .AddControl( id + ".DelayTimeTempo")
                .AddControl( id + ".Meter")
                ;
        }

        /// <summary>
        /// Unlike the control group, the id here has no tablet instance prefix. The list has 23
        /// entries, and the parameters marked LEFT/RIGHT take two consecutive slots each.
        /// </summary>
        private static FunctionGroup BuildAutoPanFunctionGroup( FunctionGroupSpecifier groupSpec)
        {
            return new EffectFunctionGroup( groupSpec.ToFunctionGroupId( "FxAutoPan"), EffectsRackType.RACK_AutoPan)
                .AddFunction( "AutoPanOffset", AssignerRegularity.BOTH_ASSISTANT_REG_ONLY) // LEFT
                .AddFunction( "AutoPanOffset", AssignerRegularity.BOTH_ASSISTANT_REG_ONLY) // RIGHT
                .AddFunction( "AutoPanWidth", AssignerRegularity.BOTH_ASSISTANT_REG_ONLY) // LEFT
                .AddFunction( "AutoPanWidth", AssignerRegularity.BOTH_ASSISTANT_REG_ONLY) // RIGHT
                .AddFunction( "AutoPanDspDelayTime", AssignerRegularity.BOTH_ASSISTANT_REG_ONLY) // LEFT
                .AddFunction( "AutoPanDspDelayTime", AssignerRegularity.BOTH_ASSISTANT_REG_ONLY) // RIGHT
                .AddFunction( "AutoPanLfoShapeSin", AssignerRegularity.BOTH_ASSISTANT_REG_ONLY)
                .AddFunction( "AutoPanLfoShapeTri", AssignerRegularity.BOTH_ASSISTANT_REG_ONLY)
                .AddFunction( "AutoPanLfoShapeSwLR", AssignerRegularity.BOTH_ASSISTANT_REG_ONLY)
                .AddFunction( "AutoPanLfoShapeSwRL", AssignerRegularity.BOTH_ASSISTANT_REG_ONLY)
                .AddFunction( "AutoPanResetL", AssignerRegularity.BOTH_ASSISTANT_REG_ONLY)
                .AddFunction( "AutoPanResetCL", AssignerRegularity.BOTH_ASSISTANT_REG_ONLY)
                .AddFunction( "AutoPanResetCR", AssignerRegularity.BOTH_ASSISTANT_REG_ONLY)
                .AddFunction( "AutoPanResetR", AssignerRegularity.BOTH_ASSISTANT_REG_ONLY)
                .AddFunction( "AutoPanSteps", AssignerRegularity.BOTH_ASSISTANT_REG_ONLY) // LEFT
                .AddFunction( "AutoPanSteps", AssignerRegularity.BOTH_ASSISTANT_REG_ONLY) // RIGHT
                .AddFunction( "AutoPanSmoothing", AssignerRegularity.BOTH_ASSISTANT_REG_ONLY) // LEFT
                .AddFunction( "AutoPanSmoothing", AssignerRegularity.BOTH_ASSISTANT_REG_ONLY) // RIGHT
                .AddFunction( "AutoPanDelayTime", AssignerRegularity.BOTH_ASSISTANT_REG_ONLY)
                .AddFunction( "AutoPanNoteValue", AssignerRegularity.BOTH_ASSISTANT_REG_ONLY)
                .AddFunction( "AutoPanTempoLink", AssignerRegularity.BOTH_ASSISTANT_REG_ONLY)
                .AddFunction( "AutoPanDelayTime", AssignerRegularity.BOTH_ASSISTANT_REG_ONLY)
                .AddFunction( "AutoPanMeter", AssignerRegularity.BOTH_ASSISTANT_REG_ONLY)
                ;
        }

        /// <summary>
        /// Seven bass amp parameters, each followed by its display control, make 14 controls under
        /// the instance-prefixed "FxBassAmp" id.
        /// </summary>
        private static ControlGroup BuildBassAmpControlGroup( ControlGroupSpecifier groupSpec, string tabletInstancePrefix)
        {
            var id = tabletInstancePrefix + "FxBassAmp";
            return new ControlGroup( groupSpec.ToControlGroupId( id))
                .AddControl( id + ".Drive")
                .AddControl( id + ".DriveDisplay")
                .AddControl( id + ".Presence")
                .AddControl( id + ".PresenceDisplay")
                .AddControl( id + ".Blend")
                .AddControl( id + ".BlendDisplay")
                .AddControl( id + ".Bass")
                .AddControl( id + ".BassDisplay")
                .AddControl( id + ".Mid")
                .AddControl( id + ".MidDisplay")
                .AddControl( id + ".Treble")
                .AddControl( id + ".TrebleDisplay")
                .AddControl( id + ".PostGain")
                .AddControl( id + ".PostGainDisplay")
                ;
        }

        /// <summary>
        /// Fourteen entries: the same seven parameters as the control group, each as a LEFT/RIGHT
        /// pair in consecutive slots, under an id without the tablet prefix.
        /// </summary>
        private static FunctionGroup BuildBassAmpFunctionGroup( FunctionGroupSpecifier groupSpec)
        {
            return new EffectFunctionGroup( groupSpec.ToFunctionGroupId( "FxBassAmpFunctions"), EffectsRackType.RACK_BassAmp)
                .AddFunction( "BassAmpDrive", AssignerRegularity.BOTH_ASSISTANT_REG_ONLY) // LEFT
                .AddFunction( "BassAmpDrive", AssignerRegularity.BOTH_ASSISTANT_REG_ONLY) // RIGHT
                .AddFunction( "BassAmpPresence", AssignerRegularity.BOTH_ASSISTANT_REG_ONLY) // LEFT
                .AddFunction( "BassAmpPresence", AssignerRegularity.BOTH_ASSISTANT_REG_ONLY) // RIGHT
                .AddFunction( "BassAmpBlend", AssignerRegularity.BOTH_ASSISTANT_REG_ONLY) // LEFT
                .AddFunction( "BassAmpBlend", AssignerRegularity.BOTH_ASSISTANT_REG_ONLY) // RIGHT
                .AddFunction( "BassAmpBass", AssignerRegularity.BOTH_ASSISTANT_REG_ONLY) // LEFT
                .AddFunction( "BassAmpBass", AssignerRegularity.BOTH_ASSISTANT_REG_ONLY) // RIGHT
                .AddFunction( "BassAmpMid", AssignerRegularity.BOTH_ASSISTANT_REG_ONLY) // LEFT
                .AddFunction( "BassAmpMid", AssignerRegularity.BOTH_ASSISTANT_REG_ONLY) // RIGHT
                .AddFunction( "BassAmpTreble", AssignerRegularity.BOTH_ASSISTANT_REG_ONLY) // LEFT
                .AddFunction( "BassAmpTreble", AssignerRegularity.BOTH_ASSISTANT_REG_ONLY) // RIGHT
                .AddFunction( "BassAmpPostGain", AssignerRegularity.BOTH_ASSISTANT_REG_ONLY) // LEFT
                .AddFunction( "BassAmpPostGain", AssignerRegularity.BOTH_ASSISTANT_REG_ONLY) // RIGHT
                ;
        }
    }
}
