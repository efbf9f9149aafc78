/*
 * Builds the assigner groups for a tablet's dynamic EQ and enhancer effects: one function group
 * and one control group per dynamic EQ rack type, plus a control group for the enhancer. The
 * dynamic EQ function and control builders each emit three global entries and then one block per
 * band. In both builders each band block has 39 entries, and the two lists follow the same order.
 * Function group ids come from the rack type's enum name alone, while control names also carry the
 * tablet instance prefix passed in.
 */
using PRIRORA.AssignerGroups;
using PRIRORA.GraphicsAssignerLib;
using PRIRORA.NetworkTypes;

namespace PRIRORA.LiveTabletBridge.AssignerConfig
{
	public partial class TabletEffectsGroups : GroupBuilder
	{
		/// <summary>
		/// Lists the assigner functions for one dynamic EQ rack: three sidechain entries first,
		/// then one block per band. With DynamicEqPeak that is 3 + 2 × 39 = 81 entries. Remote
		/// entries take the band number as their index, and the global ones use index 0.
		/// </summary>
		private static FunctionGroup BuildDynamicEqFunctionGroup(FunctionGroupSpecifier groupSpec, EffectsRackType type)
		{
			// The band count sets how many per-band blocks are built: 2 for DynamicEqPeak, 4 for
			// DynamicEqShelf and 1 for any other type. It must give the same result as the
			// matching line in BuildDynamicEqControlGroup.
			int numBands = type == EffectsRackType.DynamicEqPeak ? 2 : (type == EffectsRackType.DynamicEqShelf ? 4 : 1);
			FunctionGroup functions = new EffectFunctionGroup(groupSpec.ToFunctionGroupId($"Fx{type}"), type, null);
			// The same ScListen name is added again inside the band loop, with the band as its
			// index. Here index 0 sets the effect-wide entry apart from the per-band ones.
			functions.AddFunction(type + "ScSolo", AssignerRegularity.Irregular, 0, 0, AssignerFunctionLocation.Remote)
				.AddFunction(type + "UseExternalKey", AssignerRegularity.Irregular, 0, 0, AssignerFunctionLocation.Remote)
				.AddFunction(type + "ScListen", AssignerRegularity.Irregular, 0, 0, AssignerFunctionLocation.Remote);
			for (int band = 1; band <= numBands; band++)
			{
				// A single-band type gets LedOnId in the slot that multi-band types fill with a
				// local Select function. This keeps every band block the same length.
				if (numBands == 1)
					functions.AddFunction(LedOnId);
				else
					functions.AddFunction("Select" + type + "Band", groupSpec.Regularity, groupSpec.Regular, band, AssignerFunctionLocation.Local);
				functions
					.AddFunction(type + "BelowThreshGraph", AssignerRegularity.Irregular, 0, band, AssignerFunctionLocation.Remote)
					.AddFunction(type + "AboveThreshGraph", AssignerRegularity.Irregular, 0, band, AssignerFunctionLocation.Remote)
					.AddFunction(type + "StaticGainGraph", AssignerRegularity.Irregular, 0, band, AssignerFunctionLocation.Remote)
					.AddFunction(type + "MaxDynamicGainGraph", AssignerRegularity.Irregular, 0, band, AssignerFunctionLocation.Remote)
					.AddFunction(type + "BiqCoeffsMeter", AssignerRegularity.Irregular, 0, band, AssignerFunctionLocation.Remote)
					.AddFunction(type + "TypeBell", AssignerRegularity.Irregular, 0, band, AssignerFunctionLocation.Remote)
					.AddFunction(type + "TypeLShelf", AssignerRegularity.Irregular, 0, band, AssignerFunctionLocation.Remote)
					.AddFunction(type + "TypeHShelf", AssignerRegularity.Irregular, 0, band, AssignerFunctionLocation.Remote)
					.AddFunction(type + "TriggerMode", AssignerRegularity.Irregular, 0, band, AssignerFunctionLocation.Remote)
					.AddFunction(type + "TriggerMode.Below", AssignerRegularity.Irregular, 0, band, AssignerFunctionLocation.Remote)
					.AddFunction(type + "TriggerMode.Above", AssignerRegularity.Irregular, 0, band, AssignerFunctionLocation.Remote)
					.AddFunction(type + "TriggerMode.Auto", AssignerRegularity.Irregular, 0, band, AssignerFunctionLocation.Remote)
					.AddFunction(type + "ResetBand", AssignerRegularity.Irregular, 0, band, AssignerFunctionLocation.Remote)
					.AddFunction(type + "ScListen", AssignerRegularity.Irregular, 0, band, AssignerFunctionLocation.Remote);
				
				// These six entries sit at the same positions as the StaticGain and GainRange
				// triples in the control group. The value and text slots take StaticGain or Gain,
				// and the middle slot takes a local BandSelect.
				functions
					.AddFunction(type + "StaticGain", AssignerRegularity.Irregular, 0, band, AssignerFunctionLocation.Remote)
						.AddFunction(type + ".BandSelect", AssignerRegularity.Irregular, 0, band, AssignerFunctionLocation.Local)
					.AddFunction(type + "StaticGain", AssignerRegularity.Irregular, 0, band, AssignerFunctionLocation.Remote)
					.AddFunction(type + "Gain", AssignerRegularity.Irregular, 0, band, AssignerFunctionLocation.Remote);
				// The second BandSelect is offset by numBands, so each band gets two distinct
				// indices. For DynamicEqPeak, band 1 uses 1 and 3 and band 2 uses 2 and 4. For
				// DynamicEqShelf the offset indices run from 5 to 8.
				functions
					.AddFunction(type + ".BandSelect", AssignerRegularity.Irregular, 0, band + numBands, AssignerFunctionLocation.Local)
					.AddFunction(type + "Gain", AssignerRegularity.Irregular, 0, band, AssignerFunctionLocation.Remote);
				
				// Each parameter fills three slots to match the value, Select and Str controls,
				// with NoFunctionId holding the Select position.
				foreach (string param in new [] { "Freq", "Q", "Threshold", "Ratio", "Attack", "Release" })
				{
					functions.AddFunction(type + param, AssignerRegularity.Irregular, 0, band, AssignerFunctionLocation.Remote)
						.AddFunction(NoFunctionId)
						.AddFunction(type + param, AssignerRegularity.Irregular, 0, band, AssignerFunctionLocation.Remote);
				}
			}
			return functions;
		}

		/// <summary>
		/// Returns a flat group of sixteen enhancer controls, each setting followed by its Display
		/// twin. Unlike the dynamic EQ groups, it takes no rack type and builds no per-band
		/// entries.
		/// </summary>
		private static ControlGroup BuildEnhancerControlGroup(ControlGroupSpecifier groupSpec, string tabletInstancePrefix)
		{
			string fx = tabletInstancePrefix + "FxEnhancer";
			return new ControlGroup(groupSpec.ToControlGroupId(fx), AssignerControlLocation.Local)
				.AddControl(fx + ".Input")
				.AddControl(fx + ".InputDisplay")
				.AddControl(fx + ".LfCutOff")
				.AddControl(fx + ".LfCutOffDisplay")
				.AddControl(fx + ".LfDrive")
				.AddControl(fx + ".LfDriveDisplay")
				.AddControl(fx + ".LfAmount")
				.AddControl(fx + ".LfAmountDisplay")
				.AddControl(fx + ".HfCutOff")
				.AddControl(fx + ".HfCutOffDisplay")
				.AddControl(fx + ".HfDrive")
				.AddControl(fx + ".HfDriveDisplay")
				.AddControl(fx + ".HfAmount")
				.AddControl(fx + ".HfAmountDisplay")
				.AddControl(fx + ".Output")
				.AddControl(fx + ".OutputDisplay");
		}

		/// <summary>
		/// Builds the control list in the same order and count as BuildDynamicEqFunctionGroup. It
		/// adds three global controls, then for each band 15 band controls and eight triples of
		/// value, Select and Str.
		/// </summary>
		private static ControlGroup BuildDynamicEqControlGroup(ControlGroupSpecifier groupSpec, EffectsRackType type, string tabletInstancePrefix)
		{
			int numBands = type == EffectsRackType.DynamicEqPeak ? 2 : (type == EffectsRackType.DynamicEqShelf ? 4 : 1);
			string fx = tabletInstancePrefix + "Fx" + type;
			ControlGroup globalGraphControlGroup = new ControlGroup(groupSpec.ToControlGroupId(fx), AssignerControlLocation.Local)
				.AddControl(fx + ".ScSolo")
				.AddControl(fx + ".UseExternalKey")
				.AddControl(fx + ".ScListenPreEQ");
			for (int band = 1; band <= numBands; band++)
			{
				// Graph controls share one name across bands and are told apart by the last
				// argument, the zero-based band index, so band 1 passes 0. The other controls put
				// the one-based band number in the name instead.
				globalGraphControlGroup.AddControl(fx + ".Band" + band + ".IsSelected")
					.AddControl(fx + ".BelowThresh.BandGraph", null, null, band - 1)
					.AddControl(fx + ".AboveThresh.BandGraph", null, null, band - 1)
					.AddControl(fx + ".StaticGain.BandGraph", null, null, band - 1)
					.AddControl(fx + ".MaxDynamicGain.BandGraph", null, null, band - 1)
					.AddControl(fx + ".MeteredGraph", null, null, band - 1)
					.AddControl(fx + ".Band" + band + ".TypeBell")
					.AddControl(fx + ".Band" + band + ".TypeLowShelf")
					.AddControl(fx + ".Band" + band + ".TypeHighShelf")
					.AddControl(fx + ".Band" + band + ".TriggerMode")
					.AddControl(fx + ".Band" + band + ".TriggerBelow")
					.AddControl(fx + ".Band" + band + ".TriggerAbove")
					.AddControl(fx + ".Band" + band + ".TriggerAuto")
					.AddControl(fx + ".Band" + band + ".Reset")
					.AddControl(fx + ".Band" + band + ".ScListen");
				// StaticGain and GainRange come before the six parameters because the function
				// list places its gain entries before the parameter loop. Swapping these loops
				// would break that order.
				foreach (string param in new [] { "StaticGain", "GainRange" })
				{
					globalGraphControlGroup.AddControl(fx + ".Band" + band + "." + param)
						.AddControl(fx + ".Band" + band + ".Select" + param)
						.AddControl(fx + ".Band" + band + "." + param + ".Str");
				}
				foreach (string param in new [] { "Freq", "Q", "Threshold", "Ratio", "Attack", "Release" })
				{
					globalGraphControlGroup.AddControl(fx + ".Band" + band + "." + param)
						.AddControl(fx + ".Band" + band + ".Select" + param)
						.AddControl(fx + ".Band" + band + "." + param + ".Str");
				}
			}
			return globalGraphControlGroup;
		}
	}
}
