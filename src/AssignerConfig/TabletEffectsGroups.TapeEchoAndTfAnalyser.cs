/*
 * Builds the assigner groups for two effects-rack effects, a tape echo and a transfer-function
 * analyser, as part of the partial TabletEffectsGroups builder. Each effect gets a pair of
 * builders. A control group lists tablet control ids formed from a per-tablet instance prefix, and
 * a function group lists the effect's function names with their regularity, two numbers and a
 * location. In each pair the function list has the same length and order as the control list, so
 * entry N of one sits beside entry N of the other. The builders are static, keep no state and can
 * be called in any order.
 */
using System;
using System.Linq;
using PRIRORA.AssignerGroups;
using PRIRORA.GraphicsAssignerLib;
using PRIRORA.NetworkTypes;
using PRIRORA.Utils;

namespace PRIRORA.LiveTabletBridge.AssignerConfig
{
    /// <summary>
    /// TapeEcho and transfer-function analyser effects.
    /// </summary>
    public partial class TabletEffectsGroups : GroupBuilder
    {
        /// <summary>
        /// Returns a control group of twenty tape echo controls, all named under one base id. Most
        /// parameters appear as a Bar and Display pair, and the tempo controls (TempoLink,
        /// DelayTimeTempo, BPM, NoteValue) stand alone.
        /// </summary>
        private static ControlGroup BuildTapeEchoControlGroup(ControlGroupSpecifier groupSpec, string tabletInstancePrefix)
        {
            // The prefix is joined with no separator, so it must carry its own, for example
            // "LiveTab1_" gives "LiveTab1_FxTapeEcho" and controls such as
            // "LiveTab1_FxTapeEcho.MixBar".
            string tapeEchoControlGroupId = tabletInstancePrefix + "FxTapeEcho";

            // The group id comes from passing the base id through the specifier, but every control
            // id is built from the raw base id, so the control names do not depend on the
            // specifier. The location is None, and each AddControl call returns the group, so the
            // whole chain is the return value.
            return new ControlGroup(groupSpec.ToControlGroupId(tapeEchoControlGroupId), AssignerControlLocation.None)
                .AddControl(tapeEchoControlGroupId + ".TempoLink")
                .AddControl(tapeEchoControlGroupId + ".DelayTimeTempo")
                .AddControl(tapeEchoControlGroupId + ".MixBar")
                .AddControl(tapeEchoControlGroupId + ".MixDisplay")
                .AddControl(tapeEchoControlGroupId + ".TimeBar")
                .AddControl(tapeEchoControlGroupId + ".TimeDisplay")
                .AddControl(tapeEchoControlGroupId + ".RepeatsBar")
                .AddControl(tapeEchoControlGroupId + ".RepeatsDisplay")
                .AddControl(tapeEchoControlGroupId + ".WowAndFlutterBar")
                .AddControl(tapeEchoControlGroupId + ".WowAndFlutterDisplay")
                .AddControl(tapeEchoControlGroupId + ".DriveBar")
                .AddControl(tapeEchoControlGroupId + ".DriveDisplay")
                .AddControl(tapeEchoControlGroupId + ".BassBar")
                .AddControl(tapeEchoControlGroupId + ".BassDisplay")
                .AddControl(tapeEchoControlGroupId + ".TrebleBar")
                .AddControl(tapeEchoControlGroupId + ".TrebleDisplay")
                .AddControl(tapeEchoControlGroupId + ".OutputGainBar")
                .AddControl(tapeEchoControlGroupId + ".OutputGainDisplay")
                .AddControl(tapeEchoControlGroupId + ".BPM")
                .AddControl(tapeEchoControlGroupId + ".NoteValue")
                ;
        }

        /// <summary>
        /// Returns the tape echo function group, whose twenty entries line up in order with the
        /// twenty controls above. That is why most names appear twice, once for a Bar and once for
        /// its Display. TapeEchoTime appears at the second and nineteenth places, matching
        /// DelayTimeTempo and BPM, while the TimeBar and TimeDisplay places hold
        /// TapeEchoDspDelayTime. Adding, removing or moving an entry here without the matching
        /// control shifts every later pairing.
        /// </summary>
        private static FunctionGroup BuildTapeEchoFunctionGroup(FunctionGroupSpecifier groupSpec)
        {
            // No prefix is involved, so the function group id is the same for every tablet
            // instance. Every entry uses Vertical with 0 and 0 and the EffectsRack location, so
            // the entries differ only in name.
            return new EffectFunctionGroup(groupSpec.ToFunctionGroupId("FxTapeEchoFunctions"),
                                           EffectsRackType.FxTapeEcho)
                .AddFunction("TapeEchoTempoLink", AssignerRegularity.Vertical, 0, 0, AssignerFunctionLocation.EffectsRack)
                .AddFunction("TapeEchoTime", AssignerRegularity.Vertical, 0, 0, AssignerFunctionLocation.EffectsRack)
                .AddFunction("TapeEchoMix", AssignerRegularity.Vertical, 0, 0, AssignerFunctionLocation.EffectsRack)
                .AddFunction("TapeEchoMix", AssignerRegularity.Vertical, 0, 0, AssignerFunctionLocation.EffectsRack)
                .AddFunction("TapeEchoDspDelayTime", AssignerRegularity.Vertical, 0, 0, AssignerFunctionLocation.EffectsRack)
                .AddFunction("TapeEchoDspDelayTime", AssignerRegularity.Vertical, 0, 0, AssignerFunctionLocation.EffectsRack)
                .AddFunction("TapeEchoRepeats", AssignerRegularity.Vertical, 0, 0, AssignerFunctionLocation.EffectsRack)
                .AddFunction("TapeEchoRepeats", AssignerRegularity.Vertical, 0, 0, AssignerFunctionLocation.EffectsRack)
                .AddFunction("TapeEchoWowAndFlutter", AssignerRegularity.Vertical, 0, 0, AssignerFunctionLocation.EffectsRack)
                .AddFunction("TapeEchoWowAndFlutter", AssignerRegularity.Vertical, 0, 0, AssignerFunctionLocation.EffectsRack)
                .AddFunction("TapeEchoDrive", AssignerRegularity.Vertical, 0, 0, AssignerFunctionLocation.EffectsRack)
                .AddFunction("TapeEchoDrive", AssignerRegularity.Vertical, 0, 0, AssignerFunctionLocation.EffectsRack)
                .AddFunction("TapeEchoBass", AssignerRegularity.Vertical, 0, 0, AssignerFunctionLocation.EffectsRack)
                .AddFunction("TapeEchoBass", AssignerRegularity.Vertical, 0, 0, AssignerFunctionLocation.EffectsRack)
                .AddFunction("TapeEchoTreble", AssignerRegularity.Vertical, 0, 0, AssignerFunctionLocation.EffectsRack)
                .AddFunction("TapeEchoTreble", AssignerRegularity.Vertical, 0, 0, AssignerFunctionLocation.EffectsRack)
                .AddFunction("TapeEchoOutputGain", AssignerRegularity.Vertical, 0, 0, AssignerFunctionLocation.EffectsRack)
                .AddFunction("TapeEchoOutputGain", AssignerRegularity.Vertical, 0, 0, AssignerFunctionLocation.EffectsRack)
                .AddFunction("TapeEchoTime", AssignerRegularity.Vertical, 0, 0, AssignerFunctionLocation.EffectsRack)
                .AddFunction("TapeEchoNoteValue", AssignerRegularity.Vertical, 0, 0, AssignerFunctionLocation.EffectsRack)
                ;
        }

        /// <summary>
        /// Returns a control group of thirty transfer-function analyser controls under one base id.
        /// They run as graph-visibility toggles for the Main and Alt views, view selection and
        /// playback, resets, the graph panes, zoom and scroll commands for the IR view,
        /// peak-centring commands, and finally the delay, threshold, meter slot and display-mode
        /// controls.
        /// </summary>
        private static ControlGroup BuildTransferFunctionAnalyserControlGroup(ControlGroupSpecifier groupSpec, string tabletInstancePrefix)
        {
            // As with the tape echo, the prefix is concatenated directly, so a prefix of
            // "LiveTab1_" yields "LiveTab1_FxTfAnalyser" and ids such as
            // "LiveTab1_FxTfAnalyser.Main.ShowMag".
            string tfAnalyserControlGroupId = tabletInstancePrefix + "FxTfAnalyser";

            // The group id goes through the specifier, but the thirty control ids use the
            // unmodified base id. Their order is what the matching function group's order is
            // measured against.
            return new ControlGroup(groupSpec.ToControlGroupId(tfAnalyserControlGroupId), AssignerControlLocation.None)
                .AddControl(tfAnalyserControlGroupId + ".Main.ShowMag")
                .AddControl(tfAnalyserControlGroupId + ".Main.ShowPhase")
                .AddControl(tfAnalyserControlGroupId + ".Main.ShowIr")
                .AddControl(tfAnalyserControlGroupId + ".Alt.ShowMag")
                .AddControl(tfAnalyserControlGroupId + ".Alt.ShowPhase")
                .AddControl(tfAnalyserControlGroupId + ".Alt.ShowIr")
                .AddControl(tfAnalyserControlGroupId + ".SelectAlt")
                .AddControl(tfAnalyserControlGroupId + ".Play")
                .AddControl(tfAnalyserControlGroupId + ".ResetIr")
                .AddControl(tfAnalyserControlGroupId + ".ResetTf")
                .AddControl(tfAnalyserControlGroupId + ".Graph.Coh")
                .AddControl(tfAnalyserControlGroupId + ".Graph.Mag")
                .AddControl(tfAnalyserControlGroupId + ".Graph.Phase")
                .AddControl(tfAnalyserControlGroupId + ".Graph.Ir")
                .AddControl(tfAnalyserControlGroupId + ".Graph.IrRange")
                .AddControl(tfAnalyserControlGroupId + ".IrZoomInAndScrollMeterVals")
                .AddControl(tfAnalyserControlGroupId + ".IrZoomOutAndScrollMeterVals")
                .AddControl(tfAnalyserControlGroupId + ".IrZoomReset")
                .AddControl(tfAnalyserControlGroupId + ".IrScrollLeft")
                .AddControl(tfAnalyserControlGroupId + ".IrScrollRight")
                .AddControl(tfAnalyserControlGroupId + ".IrScrollMeterVals")
                .AddControl(tfAnalyserControlGroupId + ".IrCentreOnVisiblePeak")
                .AddControl(tfAnalyserControlGroupId + ".IrCentreOnVisiblePeakAndZoomIn")
                .AddControl(tfAnalyserControlGroupId + ".IrCentreOnVisiblePeakAndZoomOut")
                .AddControl(tfAnalyserControlGroupId + ".IrCentreOnVisiblePeakAndResetZoom")
                .AddControl(tfAnalyserControlGroupId + ".Meter.MeasuredDelay")
                .AddControl(tfAnalyserControlGroupId + ".CopyToRefDelayStr")
                .AddControl(tfAnalyserControlGroupId + ".CohBlankThresh")
                .AddControl(tfAnalyserControlGroupId + ".MeterSlotFreqs")
                .AddControl(tfAnalyserControlGroupId + ".IrDisplayMode")
                ;
        }

        /// <summary>
        /// Returns the analyser function group, thirty entries in the same order as the controls
        /// above. For example, entry 7, SelectAltView, sits beside SelectAlt, and entry 26,
        /// Meter.IrPeakDelayMs, sits beside Meter.MeasuredDelay. Names differ from the control
        /// names in places, so matching is by position rather than by text. Most entries use
        /// Vertical with 0 and 0 at the EffectsRack location, but three kinds of entry differ, as
        /// noted on the constructor.
        /// </summary>
        private static FunctionGroup BuildTransferFunctionAnalyserFunctionGroup(FunctionGroupSpecifier groupSpec)
        {
            // Unlike the tape echo group, the constructor gets a third string,
            // "TfAnalyser.Visible". SelectAltView is the only entry that takes its regularity,
            // numbers and location (GroupConfig) from the specifier, so it changes with the
            // caller's spec. The four peak-centring entries are fixed at Horizontal with 1 and 0
            // at the Tablet location. Their names carry the literal "LiveTab1_FxTfAnalyser"
            // prefix, which stays the same whatever prefix the control builder was given.
            // MeterSlotFreqs is the only entry using the MeterSlots regularity.
            return new EffectFunctionGroup(groupSpec.ToFunctionGroupId("FxTfAnalyser"),
                                           EffectsRackType.FxTransferFunctionAnalyser,
                                           "TfAnalyser.Visible")
                .AddFunction("TfAnalyser.GraphSelect.Main.Mag", AssignerRegularity.Vertical, 0, 0, AssignerFunctionLocation.EffectsRack)
                .AddFunction("TfAnalyser.GraphSelect.Main.Phase", AssignerRegularity.Vertical, 0, 0, AssignerFunctionLocation.EffectsRack)
                .AddFunction("TfAnalyser.GraphSelect.Main.Ir", AssignerRegularity.Vertical, 0, 0, AssignerFunctionLocation.EffectsRack)
                .AddFunction("TfAnalyser.GraphSelect.Alt.Mag", AssignerRegularity.Vertical, 0, 0, AssignerFunctionLocation.EffectsRack)
                .AddFunction("TfAnalyser.GraphSelect.Alt.Phase", AssignerRegularity.Vertical, 0, 0, AssignerFunctionLocation.EffectsRack)
                .AddFunction("TfAnalyser.GraphSelect.Alt.Ir", AssignerRegularity.Vertical, 0, 0, AssignerFunctionLocation.EffectsRack)
                .AddFunction("TfAnalyser.SelectAltView", groupSpec.Regularity, groupSpec.Regular, groupSpec.Index, AssignerFunctionLocation.GroupConfig)
                .AddFunction("TfAnalyser.Play", AssignerRegularity.Vertical, 0, 0, AssignerFunctionLocation.EffectsRack)
                .AddFunction("TfAnalyser.ResetIr", AssignerRegularity.Vertical, 0, 0, AssignerFunctionLocation.EffectsRack)
                .AddFunction("TfAnalyser.ResetTf", AssignerRegularity.Vertical, 0, 0, AssignerFunctionLocation.EffectsRack)
                .AddFunction("TfAnalyser.Graph.TfCoherence", AssignerRegularity.Vertical, 0, 0, AssignerFunctionLocation.EffectsRack)
                .AddFunction("TfAnalyser.Graph.TfMagDb", AssignerRegularity.Vertical, 0, 0, AssignerFunctionLocation.EffectsRack)
                .AddFunction("TfAnalyser.Graph.TfPhaseDeg", AssignerRegularity.Vertical, 0, 0, AssignerFunctionLocation.EffectsRack)
                .AddFunction("TfAnalyser.Graph.Ir", AssignerRegularity.Vertical, 0, 0, AssignerFunctionLocation.EffectsRack)
                .AddFunction("TfAnalyser.Graph.IrDisplayRangeMs", AssignerRegularity.Vertical, 0, 0, AssignerFunctionLocation.EffectsRack)
                .AddFunction("TfAnalyser.IrZoom.InAndScrollMeterVals", AssignerRegularity.Vertical, 0, 0, AssignerFunctionLocation.EffectsRack)
                .AddFunction("TfAnalyser.IrZoom.OutAndScrollMeterVals", AssignerRegularity.Vertical, 0, 0, AssignerFunctionLocation.EffectsRack)
                .AddFunction("TfAnalyser.IrZoom.Reset", AssignerRegularity.Vertical, 0, 0, AssignerFunctionLocation.EffectsRack)
                .AddFunction("TfAnalyser.IrMeterCentreSample.ScrollL", AssignerRegularity.Vertical, 0, 0, AssignerFunctionLocation.EffectsRack)
                .AddFunction("TfAnalyser.IrMeterCentreSample.ScrollR", AssignerRegularity.Vertical, 0, 0, AssignerFunctionLocation.EffectsRack)
                .AddFunction("TfAnalyser.IrMeterCentreSample.ScrollMeterVals", AssignerRegularity.Vertical, 0, 0, AssignerFunctionLocation.EffectsRack)
                .AddFunction("LiveTab1_FxTfAnalyser.IrCentreOnVisiblePeak", AssignerRegularity.Horizontal, 1, 0, AssignerFunctionLocation.Tablet)
                .AddFunction("LiveTab1_FxTfAnalyser.IrCentreOnPeakAndZoomIn", AssignerRegularity.Horizontal, 1, 0, AssignerFunctionLocation.Tablet)
                .AddFunction("LiveTab1_FxTfAnalyser.IrCentreOnPeakAndZoomOut", AssignerRegularity.Horizontal, 1, 0, AssignerFunctionLocation.Tablet)
                .AddFunction("LiveTab1_FxTfAnalyser.IrCentreOnPeakAndResetZoom", AssignerRegularity.Horizontal, 1, 0, AssignerFunctionLocation.Tablet)
                .AddFunction("TfAnalyser.Meter.IrPeakDelayMs", AssignerRegularity.Vertical, 0, 0, AssignerFunctionLocation.EffectsRack)
                .AddFunction("TfAnalyser.RefDelay", AssignerRegularity.Vertical, 0, 0, AssignerFunctionLocation.EffectsRack)
                .AddFunction("TfAnalyser.CohBlankThresh", AssignerRegularity.Vertical, 0, 0, AssignerFunctionLocation.EffectsRack)
                .AddFunction("TfAnalyser.MeterSlotFreqs", AssignerRegularity.MeterSlots, 0, 0, AssignerFunctionLocation.EffectsRack)
                .AddFunction("TfAnalyser.IrDisplay", AssignerRegularity.Vertical, 0, 0, AssignerFunctionLocation.EffectsRack)
                ;
        }
    }
}
