/*
 * Builds the tablet's effect assigner groups for the envelope flanger, panning flanger, function
 * generator and graphic EQ. Control groups are keyed by a tablet instance prefix, while function
 * groups use fixed ids under an effects rack type. Each control list and its function list for the
 * same effect hold the same number of entries, in matching order. Every builder chains fluent Add
 * calls on a fresh group and returns it, sharing no state.
 */
using PRIRORA.AssignerGroups;
using PRIRORA.NetworkTypes;
using PRIRORA.GraphicsAssignerLib;
using PRIRORA.GraphicsAssignerLib.Functions;

namespace PRIRORA.LiveTabletBridge.AssignerConfig {
	public partial class TabletEffectsGroups : GroupBuilder {
		/// <summary>
		/// Ten entries, two per parameter: mix, mod depth, feedback, threshold and sensitivity.
		/// Each name is added twice, like the panning group below, where each parameter has a
		/// control and a display. The id comes from the fixed name "FxFlangerEnvelopeFunctions",
		/// with no tablet prefix.
		/// </summary>
		private static FunctionGroup BuildFlangerEnvelopeFunctionGroup(FunctionGroupSpecifier groupSpec) {
			return new EffectFunctionGroup(groupSpec.ToFunctionGroupId("FxFlangerEnvelopeFunctions"), EffectsRackType.EnvelopeFlanger, null)
				.AddFunction("FlangerEnvelopeMix", AssignerRegularity.RegularFunctionWithPortableRegularMappings)
				.AddFunction("FlangerEnvelopeMix", AssignerRegularity.RegularFunctionWithPortableRegularMappings)
				.AddFunction("FlangerEnvelopeModDepth", AssignerRegularity.RegularFunctionWithPortableRegularMappings)
				.AddFunction("FlangerEnvelopeModDepth", AssignerRegularity.RegularFunctionWithPortableRegularMappings)
				.AddFunction("FlangerEnvelopeFeedback", AssignerRegularity.RegularFunctionWithPortableRegularMappings)
				.AddFunction("FlangerEnvelopeFeedback", AssignerRegularity.RegularFunctionWithPortableRegularMappings)
				.AddFunction("FlangerEnvelopeThreshold", AssignerRegularity.RegularFunctionWithPortableRegularMappings)
				.AddFunction("FlangerEnvelopeThreshold", AssignerRegularity.RegularFunctionWithPortableRegularMappings)
				.AddFunction("FlangerEnvelopeSensitivity", AssignerRegularity.RegularFunctionWithPortableRegularMappings)
				.AddFunction("FlangerEnvelopeSensitivity", AssignerRegularity.RegularFunctionWithPortableRegularMappings);
		}

		/// <summary>
		/// Every control id is the instance prefix, the effect name, a dot and the control name.
		/// With a prefix "T1" the first is "T1FxFlangerPanning.Mix". The group id is also built
		/// from that prefix, so two tablet instances get separate groups. The twelve controls
		/// alternate between a value control and its Display twin.
		/// </summary>
		private static ControlGroup BuildFlangerPanningControlGroup(ControlGroupSpecifier groupSpec, string tabletInstancePrefix) {
			string ctrlPrefix = tabletInstancePrefix + "FxFlangerPanning";
			return new ControlGroup(groupSpec.ToControlGroupId(ctrlPrefix), AssignerControlLocation.ControlSurface)
				.AddControl(ctrlPrefix + ".Mix")
				.AddControl(ctrlPrefix + ".MixDisplay")
				.AddControl(ctrlPrefix + ".ModRate")
				.AddControl(ctrlPrefix + ".ModRateDisplay")
				.AddControl(ctrlPrefix + ".ModDepth")
				.AddControl(ctrlPrefix + ".ModDepthDisplay")
				.AddControl(ctrlPrefix + ".Feedback")
				.AddControl(ctrlPrefix + ".FeedbackDisplay")
				.AddControl(ctrlPrefix + ".PanRate")
				.AddControl(ctrlPrefix + ".PanRateDisplay")
				.AddControl(ctrlPrefix + ".PanDepth")
				.AddControl(ctrlPrefix + ".PanDepthDisplay");
		}

		/// <summary>
		/// Twelve entries, matching the twelve panning controls one for one. Each parameter name
		/// appears twice: the first sits opposite the value control, such as Mix, and the second
		/// opposite its Display control, such as MixDisplay. Adding or removing a control above
		/// without doing the same here breaks that pairing.
		/// </summary>
		private static FunctionGroup BuildFlangerPanningFunctionGroup(FunctionGroupSpecifier groupSpec) {
			return new EffectFunctionGroup(groupSpec.ToFunctionGroupId("FxFlangerPanningFunctions"), EffectsRackType.FlangerPanning, null)
				.AddFunction("FlangerPanningMix", AssignerRegularity.RegularFunctionWithPortableRegularMappings)
				.AddFunction("FlangerPanningMix", AssignerRegularity.RegularFunctionWithPortableRegularMappings)
				.AddFunction("FlangerPanningModRate", AssignerRegularity.RegularFunctionWithPortableRegularMappings)
				.AddFunction("FlangerPanningModRate", AssignerRegularity.RegularFunctionWithPortableRegularMappings)
				.AddFunction("FlangerPanningModDepth", AssignerRegularity.RegularFunctionWithPortableRegularMappings)
				.AddFunction("FlangerPanningModDepth", AssignerRegularity.RegularFunctionWithPortableRegularMappings)
				.AddFunction("FlangerPanningFeedback", AssignerRegularity.RegularFunctionWithPortableRegularMappings)
				.AddFunction("FlangerPanningFeedback", AssignerRegularity.RegularFunctionWithPortableRegularMappings)
				.AddFunction("FlangerPanningPanRate", AssignerRegularity.RegularFunctionWithPortableRegularMappings)
				.AddFunction("FlangerPanningPanRate", AssignerRegularity.RegularFunctionWithPortableRegularMappings)
				.AddFunction("FlangerPanningPanDepth", AssignerRegularity.RegularFunctionWithPortableRegularMappings)
				.AddFunction("FlangerPanningPanDepth", AssignerRegularity.RegularFunctionWithPortableRegularMappings);
		}

		/// <summary>
		/// Four source buttons, gain and frequency with their displays, and four graph controls,
		/// twelve in all. The graph controls come last, in reverse order of the buttons: 1k,
		/// oscillator, pink, then white noise.
		/// </summary>
		private static ControlGroup BuildFunctionGeneratorControlGroup(ControlGroupSpecifier groupSpec, string tabletInstancePrefix) {
			string ctrlPrefix = tabletInstancePrefix + "FxFuncGen";
			return new ControlGroup(groupSpec.ToControlGroupId(ctrlPrefix), AssignerControlLocation.ControlSurface)
				.AddControl(ctrlPrefix + ".WhiteNoise")
				.AddControl(ctrlPrefix + ".PinkNoise")
				.AddControl(ctrlPrefix + ".Oscillator")
				.AddControl(ctrlPrefix + ".1KTone")
				.AddControl(ctrlPrefix + ".Gain")
				.AddControl(ctrlPrefix + ".GainDisplay")
				.AddControl(ctrlPrefix + ".Freq")
				.AddControl(ctrlPrefix + ".FreqDisplay")
				.AddControl(ctrlPrefix + ".1kGraph")
				.AddControl(ctrlPrefix + ".OscillatorGraph")
				.AddControl(ctrlPrefix + ".PinkNoiseGraph")
				.AddControl(ctrlPrefix + ".WhiteNoiseGraph");
		}

		/// <summary>
		/// Twelve entries, the same count as the function generator controls. The four generate
		/// functions sit opposite the four source buttons, and gain and frequency each appear twice
		/// to cover the value and display controls. The last four entries sit opposite the graph
		/// controls.
		/// </summary>
		private static FunctionGroup BuildFunctionGeneratorFunctionGroup(FunctionGroupSpecifier groupSpec) {
			return new EffectFunctionGroup(groupSpec.ToFunctionGroupId("FxFuncGenFunctions"), EffectsRackType.FunctionGenerator, null)
				.AddFunction("GeneratorFunctionGenerateWhiteNoise", AssignerRegularity.RegularFunctionWithPortableRegularMappings)
				.AddFunction("GeneratorFunctionGeneratePinkNoise", AssignerRegularity.RegularFunctionWithPortableRegularMappings)
				.AddFunction("GeneratorFunctionGenerateVariableTone", AssignerRegularity.RegularFunctionWithPortableRegularMappings)
				.AddFunction("GeneratorFunctionGenerate1KTone", AssignerRegularity.RegularFunctionWithPortableRegularMappings)
				.AddFunction("GeneratorGain", AssignerRegularity.RegularFunctionWithPortableRegularMappings)
				.AddFunction("GeneratorGain", AssignerRegularity.RegularFunctionWithPortableRegularMappings)
				.AddFunction("GeneratorFrequency", AssignerRegularity.RegularFunctionWithPortableRegularMappings)
				.AddFunction("GeneratorFrequency", AssignerRegularity.RegularFunctionWithPortableRegularMappings)
				.AddFunction("GeneratorGain", AssignerRegularity.RegularFunctionWithPortableRegularMappings)
				.AddFunction("GeneratorGain", AssignerRegularity.RegularFunctionWithPortableRegularMappings)
				.AddFunction("GeneratorGain", AssignerRegularity.RegularFunctionWithPortableRegularMappings)
				.AddFunction("GeneratorGain", AssignerRegularity.RegularFunctionWithPortableRegularMappings);
		}

		/// <summary>
		/// Twelve fixed controls come first: Q-type buttons, range buttons, the input gain fader
		/// with its display, select and label, and three group-select buttons. The per-band
		/// controls follow them.
		/// </summary>
		private static ControlGroup BuildGraphEqControlGroup(ControlGroupSpecifier groupSpec, string tabletInstancePrefix) {
			string ctrlPrefix = tabletInstancePrefix + "FxGraphicEQ";
			var result = new ControlGroup(groupSpec.ToControlGroupId(ctrlPrefix), AssignerControlLocation.ControlSurface)
				.AddControl(ctrlPrefix + ".ConstButton")
				.AddControl(ctrlPrefix + ".PropButton")
				.AddControl(ctrlPrefix + ".6dBButton")
				.AddControl(ctrlPrefix + ".12dBButton")
				.AddControl(ctrlPrefix + ".18dBButton")
				.AddControl(ctrlPrefix + ".GainFader")
				.AddControl(ctrlPrefix + ".GainFaderDisplay")
				.AddControl(ctrlPrefix + ".SelectGainFader")
				.AddControl(ctrlPrefix + ".GainLabel")
				.AddControl(ctrlPrefix + ".Group1Select")
				.AddControl(ctrlPrefix + ".Group2Select")
				.AddControl(ctrlPrefix + ".Group3Select");

			// Adds five controls for each of 32 bands, 160 in all, grouped by band and not by
			// kind. The number is not padded with zeros, so band 7 gives ".EQGainFader7" and band
			// 10 gives ".EQGainFader10". The whole group then holds 172 controls.
			for (int i = 1; i <= 32; i++) {
				result
					.AddControl(ctrlPrefix + ".EQGainFader" + i.ToString())
					.AddControl(ctrlPrefix + ".EQGainLabel" + i.ToString())
					.AddControl(ctrlPrefix + ".EQFrequencyLabel" + i.ToString())
					.AddControl(ctrlPrefix + ".SelectEQGainFader" + i.ToString())
					.AddControl(ctrlPrefix + ".BandIsNode" + i.ToString());
			}

			return result;
		}

		/// <summary>
		/// Mirrors the graphic EQ control group entry for entry, so the order of the fixed entries
		/// and of the five per-band entries has to match the order there.
		/// </summary>
		private static FunctionGroup BuildGraphEqFunctionGroup(FunctionGroupSpecifier groupSpec) {
			FunctionGroup result = new EffectFunctionGroup(groupSpec.ToFunctionGroupId("FxGraphicEQFunctions"), EffectsRackType.GraphicEq, null);

			// This name is also used as the function id for each band's select entry in the loop
			// below, with the band number passed alongside it. The size of 32 matches the band
			// count of both loops.
			string gainFadersGroupName = "SelectSSFxGraphicEQThumb";
			int GainFaderGroupSize = 32;
			new SelectionGroup(gainFadersGroupName, GainFaderGroupSize, groupSpec.Regularity, groupSpec.Regular);

			// Input gain appears twice, for the gain fader and its display. The two NoFunctionId
			// entries sit opposite SelectGainFader and GainLabel. The three page selectors sit
			// opposite Group1Select to Group3Select and are placed at the Control location.
			result
				.AddFunction("GraphicEQTypeConstantQ", AssignerRegularity.RegularFunctionWithPortableRegularMappings)
				.AddFunction("GraphicEQTypeProportionalQ", AssignerRegularity.RegularFunctionWithPortableRegularMappings)
				.AddFunction("GraphicEQGainRange6dB", AssignerRegularity.RegularFunctionWithPortableRegularMappings)
				.AddFunction("GraphicEQGainRange12dB", AssignerRegularity.RegularFunctionWithPortableRegularMappings)
				.AddFunction("GraphicEQGainRange18dB", AssignerRegularity.RegularFunctionWithPortableRegularMappings)
				.AddFunction("GraphicEQInputGain", AssignerRegularity.RegularFunctionWithPortableRegularMappings)
				.AddFunction("GraphicEQInputGain", AssignerRegularity.RegularFunctionWithPortableRegularMappings)
				.AddFunction(NoFunctionId)
				.AddFunction(NoFunctionId)
				.AddFunction("SelectSSFxGraphicEQPage1", null, null, null, AssignerFunctionLocation.Control)
				.AddFunction("SelectSSFxGraphicEQPage2", null, null, null, AssignerFunctionLocation.Control)
				.AddFunction("SelectSSFxGraphicEQPage3", null, null, null, AssignerFunctionLocation.Control);

			// For each band i, the five entries line up with the five controls: gain for both the
			// fader and its label, the frequency label, the selection-group entry, and
			// band-is-active for BandIsNode. Each entry carries i, so band 5 gives
			// ("GraphicEQGain", ..., 0, 5). After 32 passes the group holds 12 + 160 = 172
			// entries, the same as the control group.
			for (int i = 1; i <= 32; i++) {
				result
					.AddFunction("GraphicEQGain", AssignerRegularity.RegularFunctionWithPortableRegularMappings, 0, i)
					.AddFunction("GraphicEQGain", AssignerRegularity.RegularFunctionWithPortableRegularMappings, 0, i)
					.AddFunction("GraphicEQFreqLabel", AssignerRegularity.RegularFunctionWithPortableRegularMappings, 0, i)
					.AddFunction(gainFadersGroupName, null, null, i, AssignerFunctionLocation.Control)
					.AddFunction("GraphicEQBandIsActive", AssignerRegularity.RegularFunctionWithPortableRegularMappings, 0, i);
			}

			return result;
		}
	}
}
