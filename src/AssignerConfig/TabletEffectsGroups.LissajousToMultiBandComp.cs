/*
 * Builds assigner group definitions for three tablet effect panels: a function group for the
 * Lissajous phase scope, a control group and a function group for the listen-mic compressor, and a
 * control group for the multiband compressor. The control-group builders join the tablet instance
 * prefix to a fixed panel name and then add a dot and a suffix to that combined prefix for every
 * control ID, so different instance prefixes give different IDs. The function-group builders take
 * no prefix. They key each group on a fixed group name and an effects rack type, then list
 * function names in a fixed order in which some names repeat.
 */
using PRIRORA.AssignerGroups;
using PRIRORA.GraphicsAssignerLib;
using PRIRORA.NetworkTypes;

namespace PRIRORA.LiveTabletBridge.AssignerConfig
{
	public partial class TabletEffectsGroups : GroupBuilder
	{
		/// <summary>
		/// Adds 27 entries in a fixed sequence, and names recur: Reference appears four times, and
		/// MeterType and PeakHoldTime three times each. The builder receives the sequence, not a
		/// set of names, so moving or deleting a line shifts every entry after it. The second
		/// PhaseInvert entry is the only one that passes 1, rather than 0, as its fourth argument.
		/// </summary>
		static private FunctionGroup BuildLissajousPhaseScopeFunctionGroup(FunctionGroupSpecifier groupSpec)
		{
			// Every entry uses the Effect regularity and the Functions location, with zero for
			// the numeric arguments.
			return new EffectFunctionGroup(groupSpec.ToFunctionGroupId("FxLissajousPhaseScopeFunctions"), EffectsRackType.LissajousPhaseScope, null)
				.AddFunction("LissajousPhaseScopeReference", AssignerRegularity.Effect, 0, 0, AssignerFunctionLocation.Functions)
				.AddFunction("LissajousPhaseScopeReference", AssignerRegularity.Effect, 0, 0, AssignerFunctionLocation.Functions)
				.AddFunction("LissajousPhaseScopeCorrelationMeter", AssignerRegularity.Effect, 0, 0, AssignerFunctionLocation.Functions)
				.AddFunction("LissajousPhaseScopeCorrelationMeter", AssignerRegularity.Effect, 0, 0, AssignerFunctionLocation.Functions)
				.AddFunction("LissajousPhaseScopeSignalMeter", AssignerRegularity.Effect, 0, 0, AssignerFunctionLocation.Functions)
				.AddFunction("LissajousPhaseScopeMeterType", AssignerRegularity.Effect, 0, 0, AssignerFunctionLocation.Functions)
				.AddFunction("LissajousPhaseScopePeakHoldTime", AssignerRegularity.Effect, 0, 0, AssignerFunctionLocation.Functions)
				.AddFunction("LissajousPhaseScopeLeqIntegration", AssignerRegularity.Effect, 0, 0, AssignerFunctionLocation.Functions)
				.AddFunction("LissajousPhaseScopePeakHoldReset", AssignerRegularity.Effect, 0, 0, AssignerFunctionLocation.Functions)
				.AddFunction("LissajousPhaseScopeLeqReset", AssignerRegularity.Effect, 0, 0, AssignerFunctionLocation.Functions)
				.AddFunction("LissajousPhaseScopeLeqMeter", AssignerRegularity.Effect, 0, 0, AssignerFunctionLocation.Functions)
				.AddFunction("LissajousPhaseScopeLeqMeter", AssignerRegularity.Effect, 0, 0, AssignerFunctionLocation.Functions)
				.AddFunction("LissajousPhaseScopeMeterType", AssignerRegularity.Effect, 0, 0, AssignerFunctionLocation.Functions)
				.AddFunction("LissajousPhaseScopePeakHoldTime", AssignerRegularity.Effect, 0, 0, AssignerFunctionLocation.Functions)
				.AddFunction("LissajousPhaseScopeLeqIntegration", AssignerRegularity.Effect, 0, 0, AssignerFunctionLocation.Functions)
				.AddFunction("LissajousPhaseScopeReference", AssignerRegularity.Effect, 0, 0, AssignerFunctionLocation.Functions)
				.AddFunction("LissajousPhaseScopeSignalMeter", AssignerRegularity.Effect, 0, 0, AssignerFunctionLocation.Functions)
				.AddFunction("LissajousPhaseScopeAttackRate", AssignerRegularity.Effect, 0, 0, AssignerFunctionLocation.Functions)
				.AddFunction("LissajousPhaseScopeReleaseRate", AssignerRegularity.Effect, 0, 0, AssignerFunctionLocation.Functions)
				.AddFunction("LissajousPhaseScopeReference", AssignerRegularity.Effect, 0, 0, AssignerFunctionLocation.Functions)
				.AddFunction("LissajousPhaseScopeMeterType", AssignerRegularity.Effect, 0, 0, AssignerFunctionLocation.Functions)
				.AddFunction("LissajousPhaseScopePeakHoldTime", AssignerRegularity.Effect, 0, 0, AssignerFunctionLocation.Functions)
				.AddFunction("LissajousPhaseScopeGraph", AssignerRegularity.Effect, 0, 0, AssignerFunctionLocation.Functions)
				.AddFunction("LissajousPhaseScopeZoom", AssignerRegularity.Effect, 0, 0, AssignerFunctionLocation.Functions)
				.AddFunction("LissajousPhaseScopePhaseInvert", AssignerRegularity.Effect, 0, 0, AssignerFunctionLocation.Functions)
				.AddFunction("LissajousPhaseScopePhaseInvert", AssignerRegularity.Effect, 0, 1, AssignerFunctionLocation.Functions)
				.AddFunction("LissajousPhaseScopeZoom", AssignerRegularity.Effect, 0, 0, AssignerFunctionLocation.Functions);
		}
		/// <summary>
		/// Builds one flat group of nine controls for the listen-mic compressor panel, with no
		/// nested groups.
		/// </summary>
		static private ControlGroup BuildListenMicCompControlGroup(ControlGroupSpecifier groupSpec, string tabletInstancePrefix)
		{
			// The prefix is joined with no separator: a prefix of "T1" gives "T1FxListenMicComp",
			// and a null prefix concatenates as empty, giving "FxListenMicComp".
			string idPrefix = tabletInstancePrefix + "FxListenMicComp";
			// The combined prefix serves both as the group ID and as the stem of every control ID,
			// such as "T1FxListenMicComp.Mix".
			return new ControlGroup(groupSpec.ToControlGroupId(idPrefix), AssignerControlLocation.Controls)
				.AddControl(idPrefix + ".SideChainSoloButton")
				.AddControl(idPrefix + ".UseExternalKeyButton")
				.AddControl(idPrefix + ".Mix")
				.AddControl(idPrefix + ".MixDisplay")
				.AddControl(idPrefix + ".Comp")
				.AddControl(idPrefix + ".CompDisplay")
				.AddControl(idPrefix + ".MakeUp")
				.AddControl(idPrefix + ".MakeUpDisplay")
				.AddControl(idPrefix + ".EQButton");
		}

		/// <summary>
		/// The nine entries follow the order of the nine controls in
		/// BuildListenMicCompControlGroup. Each knob and its display sit next to the same function
		/// name, for example Mix and MixDisplay next to ListenMicCompMix. Keep both lists in step
		/// when editing either.
		/// </summary>
		static private FunctionGroup BuildListenMicCompFunctionGroup(FunctionGroupSpecifier groupSpec)
		{
			// The last constructor argument is null.
			return new EffectFunctionGroup(groupSpec.ToFunctionGroupId("FxListenMicCompFunctions"), EffectsRackType.ListenMicComp, null)
				.AddFunction("ListenMicCompMomentaryScSolo", AssignerRegularity.Effect, 0, 0, AssignerFunctionLocation.Functions)
				.AddFunction("ListenMicCompUseExternalKey", AssignerRegularity.Effect, 0, 0, AssignerFunctionLocation.Functions)
				.AddFunction("ListenMicCompMix", AssignerRegularity.Effect, 0, 0, AssignerFunctionLocation.Functions)
				.AddFunction("ListenMicCompMix", AssignerRegularity.Effect, 0, 0, AssignerFunctionLocation.Functions)
				.AddFunction("ListenMicCompAmount", AssignerRegularity.Effect, 0, 0, AssignerFunctionLocation.Functions)
				.AddFunction("ListenMicCompAmount", AssignerRegularity.Effect, 0, 0, AssignerFunctionLocation.Functions)
				.AddFunction("ListenMicCompMakeUp", AssignerRegularity.Effect, 0, 0, AssignerFunctionLocation.Functions)
				.AddFunction("ListenMicCompMakeUp", AssignerRegularity.Effect, 0, 0, AssignerFunctionLocation.Functions)
				.AddFunction("ListenMicCompEqIn", AssignerRegularity.Effect, 0, 0, AssignerFunctionLocation.Functions);
		}

		/// <summary>
		/// Builds a nested panel: crossover and side-chain controls, then one subgroup per band,
		/// then six meters, then one subgroup of compressor settings.
		/// </summary>
		static private ControlGroup BuildMultiBandCompControlGroup(ControlGroupSpecifier groupSpec, string tabletInstancePrefix)
		{
			// For the prefix "T2", this gives "T2FxMultiBandComp", which is the top-level group ID
			// and the stem of every control ID below.
			string idPrefix = tabletInstancePrefix + "FxMultiBandComp";
			var panel = new ControlGroup(groupSpec.ToControlGroupId(idPrefix), AssignerControlLocation.Controls)
				.AddControl($"{idPrefix}.LowFreq")
				.AddControl($"{idPrefix}.LowFreqDisplay")
				.AddControl($"{idPrefix}.HighFreq")
				.AddControl($"{idPrefix}.HighFreqDisplay")
				.AddControl($"{idPrefix}.SideChainSoloButton")
				.AddControl($"{idPrefix}.UseExternalKeyButton");

			// The array order fixes the order in which the band subgroups are added after the six
			// leading controls.
			foreach (var band in new[] {"Low", "Mid", "High"})
			{
				// Each band gets its own subgroup ID. For "Mid", the ID is
				// "T2FxMultiBandComp.MidButton", holding ".MidButton.BandSelect" and
				// ".MidButton.PressHoldButton".
				panel.AddControlGroup(
					new ControlGroup(groupSpec.ToControlGroupId($"{idPrefix}.{band}Button"), AssignerControlLocation.Controls)
						.AddControl($"{idPrefix}.{band}Button.BandSelect")
						.AddControl($"{idPrefix}.{band}Button.PressHoldButton")
				);
			}

			// Meters are added after the band subgroups, so they follow them in the panel. The
			// settings subgroup ID has no dot before "Panel" ("T2FxMultiBandCompPanel.PerBand"),
			// while its controls keep the dotted stem, e.g. "T2FxMultiBandComp.Threshold". It
			// holds one set of settings controls with no band suffix.
			panel.AddControl($"{idPrefix}.CompressionMeterLow")
				.AddControl($"{idPrefix}.TabCompMeterLow")
				.AddControl($"{idPrefix}.CompressionMeterMid")
				.AddControl($"{idPrefix}.TabCompMeterMid")
				.AddControl($"{idPrefix}.CompressionMeterHigh")
				.AddControl($"{idPrefix}.TabCompMeterHigh")

			// per band settings
			.AddControlGroup(
				new ControlGroup(groupSpec.ToControlGroupId($"{idPrefix}Panel.PerBand"), AssignerControlLocation.Controls)
					.AddControl($"{idPrefix}.Threshold")
					.AddControl($"{idPrefix}.ThresholdDisplay")
					.AddControl($"{idPrefix}.Ratio")
					.AddControl($"{idPrefix}.RatioDisplay")
					.AddControl($"{idPrefix}.Attack")
					.AddControl($"{idPrefix}.AttackDisplay")
					.AddControl($"{idPrefix}.Release")
					.AddControl($"{idPrefix}.ReleaseDisplay")
					.AddControl($"{idPrefix}.Knee")
					.AddControl($"{idPrefix}.KneeDisplay")
					.AddControl($"{idPrefix}.MaxGR")
					.AddControl($"{idPrefix}.MaxGRDisplay")
					.AddControl($"{idPrefix}.MakeUp")
					.AddControl($"{idPrefix}.MakeUpDisplay")
			);

			// Returns the top-level group that the band and settings subgroups were added to.
			return panel;
		}
	}
}
