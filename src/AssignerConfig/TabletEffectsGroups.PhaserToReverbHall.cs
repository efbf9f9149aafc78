/*
 * Builds the tablet's assigner groups for three effects: a classic phaser, a pitch shifter and a
 * reverb hall. Each control-group builder joins the tablet instance prefix to a fixed effect name
 * to make an id. It then registers a list of dotted control names under that id at the Tcpa
 * location. The phaser and pitch shifter also get a function group that lists the matching effect
 * function names for their rack type.
 */
using PRIRORA.AssignerGroups;
using PRIRORA.NetworkTypes;
using PRIRORA.GraphicsAssignerLib;

namespace PRIRORA.LiveTabletBridge.AssignerConfig
{
  public partial class TabletEffectsGroups : GroupBuilder
  {
    static private ControlGroup BuildPhaserClassicControlGroup(ControlGroupSpecifier groupSpec, string tabletInstancePrefix)
    {
      // With the prefix "Left", the id is "LeftFxPhaserClassic" and the first control is
      // "LeftFxPhaserClassic.Mix". Each parameter is added as a value control followed by its
      // Display control, giving twelve controls in all.
      var id = tabletInstancePrefix + "FxPhaserClassic";
      return new ControlGroup(groupSpec.ToControlGroupId(id),
                              AssignerControlLocation.Tcpa)
        .AddControl(id + ".Mix")
        .AddControl(id + ".MixDisplay")
        .AddControl(id + ".Poles")
        .AddControl(id + ".PolesDisplay")
        .AddControl(id + ".Freq")
        .AddControl(id + ".FreqDisplay")
        .AddControl(id + ".Feedback")
        .AddControl(id + ".FeedbackDisplay")
        .AddControl(id + ".ModRate")
        .AddControl(id + ".ModRateDisplay")
        .AddControl(id + ".ModDepth")
        .AddControl(id + ".ModDepthDisplay");
    }

    static private FunctionGroup BuildPhaserClassicFunctionGroup(FunctionGroupSpecifier groupSpec)
    {
      // The function group has twelve entries, the same count and order as the phaser controls.
      // Each function name appears twice in a row, lining up with a parameter's value control and
      // its Display control. It is keyed by a fixed id rather than the tablet prefix.
      return new PRIRORA.GraphicsAssignerLib.EffectFunctionGroup(groupSpec.ToFunctionGroupId("FxPhaserClassicFunctions"), EffectsRackType.PhaserClassic)
        .AddFunction("PhaserClassicMix")
        .AddFunction("PhaserClassicMix")
        .AddFunction("PhaserClassicPoles")
        .AddFunction("PhaserClassicPoles")
        .AddFunction("PhaserClassicFrequency")
        .AddFunction("PhaserClassicFrequency")
        .AddFunction("PhaserClassicFeedback")
        .AddFunction("PhaserClassicFeedback")
        .AddFunction("PhaserClassicModRate")
        .AddFunction("PhaserClassicModRate")
        .AddFunction("PhaserClassicModDepth")
        .AddFunction("PhaserClassicModDepth");
    }


    static private ControlGroup BuildPitchShifterControlGroup(ControlGroupSpecifier groupSpec, string tabletInstancePrefix)
    {
      // Pitch, PitchFine, Delay and Feedback each have a Label partner here, not a Display one.
      // The two semitone step controls at the end have no label.
      var id = tabletInstancePrefix + "FxPitchShifter";
      return new ControlGroup(groupSpec.ToControlGroupId(id),
                              AssignerControlLocation.Tcpa)
        .AddControl(id + ".Mix")
        .AddControl(id + ".MixLabel")
        .AddControl(id + ".Pitch")
        .AddControl(id + ".PitchLabel")
        .AddControl(id + ".PitchFine")
        .AddControl(id + ".PitchFineLabel")
        .AddControl(id + ".Delay")
        .AddControl(id + ".DelayLabel")
        .AddControl(id + ".Feedback")
        .AddControl(id + ".FeedbackLabel")
        .AddControl(id + ".PitchDecSemiTone")
        .AddControl(id + ".PitchIncSemiTone");
    }

    static private FunctionGroup BuildPitchShifterFunctionGroup(FunctionGroupSpecifier groupSpec)
    {
      // Most names are repeated to line up with a value/label control pair. The last two, the
      // semitone decrement and increment, appear once each, matching the two single step controls.
      return new PRIRORA.GraphicsAssignerLib.EffectFunctionGroup(groupSpec.ToFunctionGroupId("FxPitchShifterFunctions"), EffectsRackType.PitchShifter)
        .AddFunction("PitchShifterMix")
        .AddFunction("PitchShifterMix")
        .AddFunction("PitchShifterPitch")
        .AddFunction("PitchShifterPitch")
        .AddFunction("PitchShifterPitch.Fine")
        .AddFunction("PitchShifterPitch.Fine")
        .AddFunction("PitchShifterDelay")
        .AddFunction("PitchShifterDelay")
        .AddFunction("PitchShifterFeedback")
        .AddFunction("PitchShifterFeedback")
        .AddFunction("PitchShifterSemiToneDec")
        .AddFunction("PitchShifterSemiToneInc");
    }

    private static ControlGroup BuildReverbHallControlGroup(ControlGroupSpecifier groupSpec, EffectsRackType type, string tabletInstancePrefix)
    {
      // The id comes from the enum member's name rather than a fixed string. For example, prefix
      // "A" with EffectsRackType.PhaserClassic gives "AFxPhaserClassic".
      var id = tabletInstancePrefix + "Fx" + type.ToString();
      // Most parameters are value/label pairs. The five early-reflection type selectors
      // (RecordingRoom through Ambient) are single controls, giving thirty-one controls in total.
      return new ControlGroup(groupSpec.ToControlGroupId(id), AssignerControlLocation.Tcpa)
        .AddControl(id + ".Mix")
        .AddControl(id + ".MixLabel")
        .AddControl(id + ".ErVerbMix")
        .AddControl(id + ".ErVerbMixLabel")
        .AddControl(id + ".PreDelay")
        .AddControl(id + ".PreDelayLabel")
        .AddControl(id + ".VerbSize")
        .AddControl(id + ".VerbSizeLabel")
        .AddControl(id + ".VerbDecay")
        .AddControl(id + ".VerbDecayLabel")
        .AddControl(id + ".VerbDampingLow")
        .AddControl(id + ".VerbDampingLowLabel")
        .AddControl(id + ".VerbDampingHigh")
        .AddControl(id + ".VerbDampingHighLabel")
        .AddControl(id + ".ErTypeRecordingRoom")
        .AddControl(id + ".ErTypeStadium")
        .AddControl(id + ".ErTypeCathedral")
        .AddControl(id + ".ErTypeTight")
        .AddControl(id + ".ErTypeAmbient")
        .AddControl(id + ".ErSize")
        .AddControl(id + ".ErSizeLabel")
        .AddControl(id + ".ErDensity")
        .AddControl(id + ".ErDensityLabel")
        .AddControl(id + ".ErLength")
        .AddControl(id + ".ErLengthLabel")
        .AddControl(id + ".ErCurve")
        .AddControl(id + ".ErCurveLabel")
        .AddControl(id + ".ErDampingLow")
        .AddControl(id + ".ErDampingLowLabel")
        .AddControl(id + ".ErDampingHigh")
        .AddControl(id + ".ErDampingHighLabel");
    }
  }
}
