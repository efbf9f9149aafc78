/*
 * Builds two groups for each of four effect racks (ReverbDegen, StereoMonitoring, SplMeter and
 * SubSynth): a control group of tablet control names and a function group of assigner function
 * names. Control names and the control group id start with the tablet instance prefix plus a fixed
 * rack tag. Function group ids use a fixed name with no instance part, so each tablet instance
 * gets its own controls but shares the same function ids. In every pair the functions are added in
 * the same order and number as the controls, keeping the two lists parallel by position, so
 * editing one list needs the matching edit in the other. The methods are static and share no
 * state.
 */
using PRIRORA.AssignerGroups;
using PRIRORA.GraphicsAssignerLib;
using PRIRORA.NetworkTypes;

namespace PRIRORA.LiveTabletBridge.AssignerConfig
{
    public partial class TabletEffectsGroups : PRIRORA.AssignerGroups.GroupBuilder
	{
		/// <summary>
		/// With a prefix of "T1" the names come out as "T1FxReverbDegen.Mix",
		/// "T1FxReverbDegen.MixDisplay" and so on, and the group id is derived from
		/// "T1FxReverbDegen". The 16 controls come as setting/Display pairs, an order that
		/// BuildReverbDegenFunctionGroup mirrors.
		/// </summary>
		static private ControlGroup BuildReverbDegenControlGroup( ControlGroupSpecifier groupSpec, string tabletInstancePrefix )
		{
			string prefix = tabletInstancePrefix + "FxReverbDegen";
			ControlGroup group = new ControlGroup( groupSpec.ToControlGroupId( prefix ), AssignerControlLocation.Custom );

			group.AddControl( prefix + ".Mix" );
			group.AddControl( prefix + ".MixDisplay" );
			group.AddControl( prefix + ".PreDelay" );
			group.AddControl( prefix + ".PreDelayDisplay" );

			group.AddControl( prefix + ".Size" );
			group.AddControl( prefix + ".SizeDisplay" );
			group.AddControl( prefix + ".Damping" );
			group.AddControl( prefix + ".DampingDisplay" );

			group.AddControl( prefix + ".Texture" );
			group.AddControl( prefix + ".TextureDisplay" );
			group.AddControl( prefix + ".Amount" );
			group.AddControl( prefix + ".AmountDisplay" );

			group.AddControl( prefix + ".HpfFreq" );
			group.AddControl( prefix + ".HpfFreqDisplay" );
			group.AddControl( prefix + ".LpfFreq" );
			group.AddControl( prefix + ".LpfFreqDisplay" );

			return group;
		}

		static private FunctionGroup BuildReverbDegenFunctionGroup( FunctionGroupSpecifier groupSpec )
		{
			// Each function name is added twice in a row so that a setting control and its Display
			// twin get the same function at the same position, for example Mix and MixDisplay both
			// get ReverbDegenMixFunction. The 16 entries match the 16 controls.
			FunctionGroup group = new EffectFunctionGroup( groupSpec.ToFunctionGroupId( "FxReverbDegenFunctions" ), EffectsRackType.ReverbDegen );

			group.AddFunction( "ReverbDegenMixFunction" );
			group.AddFunction( "ReverbDegenMixFunction" );
			group.AddFunction( "ReverbDegenPreDelayFunction" );
			group.AddFunction( "ReverbDegenPreDelayFunction" );

			group.AddFunction( "ReverbDegenRoomSizeFunction" );
			group.AddFunction( "ReverbDegenRoomSizeFunction" );
			group.AddFunction( "ReverbDegenDampingFunction" );
			group.AddFunction( "ReverbDegenDampingFunction" );

			group.AddFunction( "ReverbDegenTextureFunction" );
			group.AddFunction( "ReverbDegenTextureFunction" );
			group.AddFunction( "ReverbDegenAmountFunction" );
			group.AddFunction( "ReverbDegenAmountFunction" );

			group.AddFunction( "ReverbDegenHpfFreqFunction" );
			group.AddFunction( "ReverbDegenHpfFreqFunction" );
			group.AddFunction( "ReverbDegenLpfFreqFunction" );
			group.AddFunction( "ReverbDegenLpfFreqFunction" );

			return group;
		}

		/// <summary>
		/// Nine controls with no display twins, matched one for one by the nine entries in
		/// BuildStereoMonitoringFunctionGroup.
		/// </summary>
		static private ControlGroup BuildStereoMonitoringControlGroup( ControlGroupSpecifier groupSpec, string tabletInstancePrefix )
		{
			string prefix = tabletInstancePrefix + "FxStereoMonitoring";
			ControlGroup group = new ControlGroup( groupSpec.ToControlGroupId( prefix ), AssignerControlLocation.Custom );

			group.AddControl( prefix + ".MonoState" );
			group.AddControl( prefix + ".InvertLeft" );
			group.AddControl( prefix + ".MonoFromLeft" );
			group.AddControl( prefix + ".MonoFromRight" );

			group.AddControl( prefix + ".MonoFromLeftAndRight" );
			group.AddControl( prefix + ".MonoToLeft" );
			group.AddControl( prefix + ".MonoToRight" );
			group.AddControl( prefix + ".MonoToLeftAndRight" );

			group.AddControl( prefix + ".LeftRightReverse" );

			return group;
		}

		static private FunctionGroup BuildStereoMonitoringFunctionGroup( FunctionGroupSpecifier groupSpec )
		{
			// The order follows BuildStereoMonitoringControlGroup exactly, so MonoState is first
			// and LeftRightReverse is last in both lists.
			FunctionGroup group = new EffectFunctionGroup( groupSpec.ToFunctionGroupId( "FxStereoMonitoringFunctions" ), EffectsRackType.StereoMonitoring );

			group.AddFunction( "StereoMonitoringMonoState" );
			group.AddFunction( "StereoMonitoringInvertLeft" );
			group.AddFunction( "StereoMonitoringMonoFromLeft" );
			group.AddFunction( "StereoMonitoringMonoFromRight" );

			group.AddFunction( "StereoMonitoringMonoFromLeftAndRight" );
			group.AddFunction( "StereoMonitoringMonoToLeft" );
			group.AddFunction( "StereoMonitoringMonoToRight" );
			group.AddFunction( "StereoMonitoringMonoToLeftAndRight" );

			group.AddFunction( "StereoMonitoringLeftRightReverse" );

			return group;
		}

		/// <summary>
		/// There are 18 controls in three runs: calibration mode and calibration values, then time
		/// and frequency weighting selectors, then the meter and its text readouts.
		/// </summary>
		static private ControlGroup BuildSplMeterControlGroup( ControlGroupSpecifier groupSpec, string tabletInstancePrefix )
		{
			string prefix = tabletInstancePrefix + "FxSplMeter";
			ControlGroup group = new ControlGroup( groupSpec.ToControlGroupId( prefix ), AssignerControlLocation.Custom );

			group.AddControl( prefix + ".Auto" );

			group.AddControl( prefix + ".AutoCalib" );
			group.AddControl( prefix + ".AutoCalibLevel" );
			group.AddControl( prefix + ".Sens" );
			group.AddControl( prefix + ".MicSensitivity" );
			group.AddControl( prefix + ".CalibrationGain" );

			group.AddControl( prefix + ".UnCal" );
			group.AddControl( prefix + ".Fast" );
			group.AddControl( prefix + ".Slow" );
			group.AddControl( prefix + ".Impulse" );
			group.AddControl( prefix + ".Z" );
			group.AddControl( prefix + ".A" );
			group.AddControl( prefix + ".C" );

			group.AddControl( prefix + ".Meter" );
			group.AddControl( prefix + ".MeterText" );
			group.AddControl( prefix + ".FsMeterText" );
			group.AddControl( prefix + ".TabSPLMeter" );
			group.AddControl( prefix + ".TabSPLMeterReadout" );
			return group;
		}

		static private FunctionGroup BuildSplMeterFunctionGroup( FunctionGroupSpecifier groupSpec )
		{
			FunctionGroup group = new EffectFunctionGroup( groupSpec.ToFunctionGroupId( "FxSplMeterFunctions" ), EffectsRackType.SplMeter );

			// The first thirteen entries map one to one onto the controls from Auto through C, for
			// example Sens to SPLMeterCalibModeSensitivity and Z to SPLMeterFWeightZ.
			group.AddFunction( "SPLMeterCalibModeAuto" );
			group.AddFunction( "SPLMeterAutoCalib" );
			group.AddFunction( "SPLMeterAutoCalibLevel" );
			group.AddFunction( "SPLMeterCalibModeSensitivity" );

			group.AddFunction( "SPLMeterMicSensitivity" );
			group.AddFunction( "SPLSensitivityCalibGain" );
			group.AddFunction( "SPLMeterCalibModeUncalibrated" );
			group.AddFunction( "SPLMeterTWeightFast" );
			group.AddFunction( "SPLMeterTWeightSlow" );
			group.AddFunction( "SPLMeterTWeightImpulse" );
			group.AddFunction( "SPLMeterFWeightZ" );
			group.AddFunction( "SPLMeterFWeightA" );
			group.AddFunction( "SPLMeterFWeightC" );

			// Meter, MeterText, TabSPLMeter and TabSPLMeterReadout all take SPLMeterSpl, and
			// FsMeterText takes SPLMeterFs. That is why SPLMeterSpl appears four times, and the
			// list stays at 18 entries.
			group.AddFunction( "SPLMeterSpl" );
			group.AddFunction( "SPLMeterSpl" );
			group.AddFunction( "SPLMeterFs" );
			group.AddFunction( "SPLMeterSpl" );
			group.AddFunction( "SPLMeterSpl" );

			return group;
		}

		/// <summary>
		/// The group has 44 controls: 4 gain and boost controls, 4 band meters, and then 9 controls
		/// for each of bands 1 to 4.
		/// </summary>
		static private ControlGroup BuildSubSynthControlGroup( ControlGroupSpecifier groupSpec, string tabletInstancePrefix )
		{
			string prefix = tabletInstancePrefix + "FxSubSynth";
			ControlGroup group = new ControlGroup( groupSpec.ToControlGroupId( prefix ), AssignerControlLocation.Custom );

			foreach ( string controlCommonPart in new string[] { "SubGain", "SubGainLabel", "LfBoost", "LfBoostLabel" } )
			{
				group.AddControl( prefix + "." + controlCommonPart );
			}

			foreach ( string controlCommonPart in new string[] { "Band1Meter", "Band2Meter", "Band3Meter", "Band4Meter" } )
			{
				group.AddControl( prefix + "." + controlCommonPart );
			}

			// The band number goes at the end of each name, for example "T1FxSubSynth.Gain.Band3".
			// Because the band loop is the outer loop, all nine band 1 controls come before band
			// 2, and the per-band function loop must keep the same nesting.
			for ( int band = 1; band <= 4; band++ )
			{
				foreach ( string controlCommonPart in new string[] { "In", "Reset", "Gain", "GainLabel", "CentreFreq", "CentreFreqLabel", "Bandwidth", "BandwidthLabel", "Meter" } )
				{
					group.AddControl( prefix + "." + controlCommonPart + ".Band" + band );
				}
			}

			return group;
		}

		static private FunctionGroup BuildSubSynthFunctionGroup( FunctionGroupSpecifier groupSpec )
		{
			FunctionGroup group = new EffectFunctionGroup( groupSpec.ToFunctionGroupId( "FxSubSynthFunctions" ), EffectsRackType.SubSynth, "SubSynth.Visible" );

			// The doubled names line up with the control list, so SubGain and SubGainLabel both
			// get SubSynthSubGain, and LfBoost and LfBoostLabel both get SubSynthLfBoost.
			foreach ( string controlCommonPart in new string[] { "SubGain", "SubGain", "LfBoost", "LfBoost" } )
			{
				group.AddFunction( "SubSynth" + controlCommonPart );
			}

			for ( int controlIndex = 1; controlIndex <= 4; controlIndex++ )
			{
				int bandIndex = controlIndex - 1;
				// Band1Meter through Band4Meter each get SubSynthBandMeter, with bandIndex running
				// 0 to 3, so Band1Meter is paired with index 0. Unlike the first four entries,
				// these calls use the overload that takes a regularity and numeric arguments.
				group.AddFunction( "SubSynthBandMeter", AssignerRegularity.Continuous, 0, bandIndex );
			}

			// The loop runs bands 1..4 to mirror the control loop. Each band's functions take the
			// zero-based index controlIndex - 1, so ".Band2" controls drive band 1.
			for ( int controlIndex = 1; controlIndex <= 4; controlIndex++ )
			{
				int bandIndex = controlIndex - 1;
				// These nine names follow the nine per-band control parts in order: In to
				// BandInState, Reset to ResetBand, Gain and GainLabel both to BandGain, CentreFreq
				// and its label to BandCentreFreq, Bandwidth and its label to BandWidth, and Meter
				// to BandMeter. That gives 4 + 4 + 36 = 44 functions, matching the control count.
				foreach ( string controlCommonPart in new string[] { "BandInState", "ResetBand", "BandGain", "BandGain", "BandCentreFreq", "BandCentreFreq", "BandWidth", "BandWidth", "BandMeter" } )
				{
					group.AddFunction( "SubSynth" + controlCommonPart, AssignerRegularity.Continuous, 0, bandIndex );
				}
			}

			return group;
		}
	}
}
