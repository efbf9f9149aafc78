/*
 * Builds the assigner group definitions for tablet effects racks. The multi-format monitoring
 * processor gets one function group. An EQ rack type gets a control group and a function group,
 * and their identifiers come from the EffectsRackType name. All names are built by joining
 * strings, so renaming an enum member changes every identifier generated from it. Functions and
 * controls are appended in call order through chained Add calls. Per-band or per-index entries
 * come from loops: indexes 0 to 5 for the monitoring mutes and bands 1 to 32 for the EQ.
 */
using PRIRORA.AssignerGroups;
using PRIRORA.GraphicsAssignerLib;
using PRIRORA.GraphicsAssignerLib.Functions;
using PRIRORA.NetworkTypes;
using System.Globalization;

namespace PRIRORA.LiveTabletBridge.AssignerConfig
{
  public partial class TabletEffectsGroups : GroupBuilder
  {
    /// <summary>
    /// Returns an EffectFunctionGroup bound to the multi-format monitoring processor rack type. The
    /// fixed functions are chained first, each at index 0, and the indexed mute functions are
    /// appended afterwards.
    /// </summary>
    private static FunctionGroup BuildMultiFormatMonitoringFunctionGroup(FunctionGroupSpecifier groupSpec)
    {
      // The group id comes from groupSpec plus a fixed name. Every chained entry is Continuous,
      // located in Graphics, and passes 0 as its fourth argument.
      var functionGroup = new EffectFunctionGroup(groupSpec.ToFunctionGroupId("FxMultiFormatMonitoringFunctions"), EffectsRackType.PRIRORAMultiFormatMonitoringProcessor)
          .AddFunction("MultiFormatMonitoringMonoState",              AssignerRegularity.Continuous, 0, 0, AssignerFunctionLocation.Graphics)
          .AddFunction("MultiFormatMonitoringInvertLeft",             AssignerRegularity.Continuous, 0, 0, AssignerFunctionLocation.Graphics)
          .AddFunction("MultiFormatMonitoringMonoFromLeft",           AssignerRegularity.Continuous, 0, 0, AssignerFunctionLocation.Graphics)
          .AddFunction("MultiFormatMonitoringMonoFromRight",          AssignerRegularity.Continuous, 0, 0, AssignerFunctionLocation.Graphics)
          .AddFunction("MultiFormatMonitoringMonoFromLeftAndRight",   AssignerRegularity.Continuous, 0, 0, AssignerFunctionLocation.Graphics)
          .AddFunction("MultiFormatMonitoringMonoToLeft",             AssignerRegularity.Continuous, 0, 0, AssignerFunctionLocation.Graphics)
          .AddFunction("MultiFormatMonitoringMonoToRight",            AssignerRegularity.Continuous, 0, 0, AssignerFunctionLocation.Graphics)
          .AddFunction("MultiFormatMonitoringMonoToLeftAndRight",     AssignerRegularity.Continuous, 0, 0, AssignerFunctionLocation.Graphics)
          .AddFunction("MultiFormatMonitoringLeftRightReverse",       AssignerRegularity.Continuous, 0, 0, AssignerFunctionLocation.Graphics)
          .AddFunction("MultiFormatMonitoringMainFolddown",           AssignerRegularity.Continuous, 0, 0, AssignerFunctionLocation.Graphics)
          .AddFunction("MultiFormatMonitoringAlternateFolddown",      AssignerRegularity.Continuous, 0, 0, AssignerFunctionLocation.Graphics)
          .AddFunction("MultiFormatMonitoringFolddownIn",             AssignerRegularity.Continuous, 0, 0, AssignerFunctionLocation.Graphics)
          .AddFunction("MultiFormatMonitoringBassMgmtIn",             AssignerRegularity.Continuous, 0, 0, AssignerFunctionLocation.Graphics)
          .AddFunction("MultiFormatMonitoringBassMgmtCrossover",      AssignerRegularity.Continuous, 0, 0, AssignerFunctionLocation.Graphics)
          .AddFunction("MultiFormatMonitoringBassMgmtCrossover",      AssignerRegularity.Continuous, 0, 0, AssignerFunctionLocation.Graphics)
          .AddFunction("MultiFormatMonitoringBassMgmtLevel",          AssignerRegularity.Continuous, 0, 0, AssignerFunctionLocation.Graphics)
          .AddFunction("MultiFormatMonitoringBassMgmtLevel",          AssignerRegularity.Continuous, 0, 0, AssignerFunctionLocation.Graphics)
          .AddFunction("MultiFormatMonitoringBassMgmtHPOrderTwo",     AssignerRegularity.Continuous, 0, 0, AssignerFunctionLocation.Graphics)
          .AddFunction("MultiFormatMonitoringBassMgmtHPOrderThree",   AssignerRegularity.Continuous, 0, 0, AssignerFunctionLocation.Graphics)
          .AddFunction("MultiFormatMonitoringBassMgmtHPOrderFour",    AssignerRegularity.Continuous, 0, 0, AssignerFunctionLocation.Graphics)
          .AddFunction("MultiFormatMonitoringBassMgmtLPOrderTwo",     AssignerRegularity.Continuous, 0, 0, AssignerFunctionLocation.Graphics)
          .AddFunction("MultiFormatMonitoringBassMgmtLPOrderThree",   AssignerRegularity.Continuous, 0, 0, AssignerFunctionLocation.Graphics)
          .AddFunction("MultiFormatMonitoringBassMgmtLPOrderFour",    AssignerRegularity.Continuous, 0, 0, AssignerFunctionLocation.Graphics)
          .AddFunction("MultiFormatMonitoringMuteMode",               AssignerRegularity.Continuous, 0, 0, AssignerFunctionLocation.Graphics)
          .AddFunction("MultiFormatMonitoringSoloMode",               AssignerRegularity.Continuous, 0, 0, AssignerFunctionLocation.Graphics);
      // Adds six entries that share the name "MultiFormatMonitoringMute" and differ only in i,
      // from 0 to 5. Changing the bound changes how many mute functions exist.
      for (int i = 0; i < 6; ++i)
      {
        // i goes into the fourth positional argument, the parameter the EQ builder passes by name
        // as maxBandCount. Here it counts from 0, whereas EQ bands count from 1.
        functionGroup.AddFunction("MultiFormatMonitoringMute", AssignerRegularity.Continuous, 0, i, AssignerFunctionLocation.Graphics);
      }
      // The EffectFunctionGroup is returned through its FunctionGroup base type.
      return functionGroup;
    }

    /// <summary>
    /// Builds the control list for one EQ rack instance on the tablet: 14 main controls, then 5
    /// controls per band for 32 bands, giving 14 + 160 = 174 controls in all.
    /// </summary>
    private static ControlGroup BuildMEqControlGroup(ControlGroupSpecifier groupSpec, EffectsRackType type, string tabletInstancePrefix)
    {
      // The prefix is used for both the group id and every control name. For example, a
      // tabletInstancePrefix "T" with a rack type member X gives the prefix "TFxX" and the control
      // "TFxX.GainFader".
      string prefix = tabletInstancePrefix + "Fx" + type.ToString();
      ControlGroup result = new ControlGroup(groupSpec.ToControlGroupId(prefix))
          // Main parameters
          .AddControl(prefix + ".DspUsageBar")
          .AddControl(prefix + ".DspUsageLabel")
          .AddControl(prefix + ".ConstButton")
          .AddControl(prefix + ".PropButton")
          .AddControl(prefix + ".6dBButton")
          .AddControl(prefix + ".12dBButton")
          .AddControl(prefix + ".18dBButton")
          .AddControl(prefix + ".GainFader")
          .AddControl(prefix + ".GainFaderDisplay")
          .AddControl(prefix + ".SelectGainFader")
          .AddControl(prefix + ".GainLabel")
          .AddControl(prefix + ".Group1Select")
          .AddControl(prefix + ".Group2Select")
          .AddControl(prefix + ".Group3Select");
      // EQ parameters
      for (int band = 1; band <= 32; band++)
      {
        // Each band adds five controls whose names end in the band number. With the invariant
        // culture, band 12 gives ".EQGainFader12" whatever the current locale. The five names
        // share one suffix per band, so they line up by number.
        result.AddControl(prefix + ".EQGainFader" + band.ToString(CultureInfo.InvariantCulture))
          .AddControl(prefix + ".EQGainLabel" + band.ToString(CultureInfo.InvariantCulture))
          .AddControl(prefix + ".EQFrequencyLabel" + band.ToString(CultureInfo.InvariantCulture))
          .AddControl(prefix + ".SelectEQGainFader" + band.ToString(CultureInfo.InvariantCulture))
          .AddControl(prefix + ".BandIsNode" + band.ToString(CultureInfo.InvariantCulture));
      }
      // The group is returned after all main and per-band controls have been added, in the order
      // they were added.
      return result;
    }

    /// <summary>
    /// Builds the function group for an EQ rack type. Function names start with the type name and
    /// carry no tablet prefix, unlike the control names from BuildMEqControlGroup.
    /// </summary>
    private static FunctionGroup BuildMEqFunctionGroup(FunctionGroupSpecifier groupSpec, EffectsRackType type)
    {
      // The id is "Fx" + type + "Functions", and the group is bound to the same type that is
      // passed in. The chain ends with two NoFunctionId entries, which take positions in the list
      // without naming a function.
      var functionGroup = new EffectFunctionGroup(groupSpec.ToFunctionGroupId("Fx" + type.ToString() + "Functions"), type)
          .AddFunction(type.ToString() + "BiquadUsage",     AssignerRegularity.Continuous, 0, 0, AssignerFunctionLocation.Graphics)
          .AddFunction(type.ToString() + "BiquadUsage",     AssignerRegularity.Continuous, 0, 0, AssignerFunctionLocation.Graphics)
          .AddFunction(type.ToString() + "TypeConstantQ",   AssignerRegularity.Continuous, 0, 0, AssignerFunctionLocation.Graphics)
          .AddFunction(type.ToString() + "TypeProportionalQ", AssignerRegularity.Continuous, 0, 0, AssignerFunctionLocation.Graphics)
          .AddFunction(type.ToString() + "GainRange6dB",    AssignerRegularity.Continuous, 0, 0, AssignerFunctionLocation.Graphics)
          .AddFunction(type.ToString() + "GainRange12dB",   AssignerRegularity.Continuous, 0, 0, AssignerFunctionLocation.Graphics)
          .AddFunction(type.ToString() + "GainRange18dB",   AssignerRegularity.Continuous, 0, 0, AssignerFunctionLocation.Graphics)
          .AddFunction(type.ToString() + "InputGain",       AssignerRegularity.Continuous, 0, 0, AssignerFunctionLocation.Graphics)
          .AddFunction(type.ToString() + "InputGain",       AssignerRegularity.Continuous, 0, 0, AssignerFunctionLocation.Graphics)
          .AddFunction(NoFunctionId)
          .AddFunction(NoFunctionId);

      // 32 matches the band count used by the control group loop, so both builders generate the
      // same band numbers, 1 to 32.
      const int MEqMaxBandCount = 32;
      new SelectionGroup("SelectSSFx" + type.ToString() + "Thumb", MEqMaxBandCount, groupSpec.Regularity, groupSpec.Regular, null);
      // The three page selectors use the Mutable location. Their regularity, regular and
      // maxBandCount are null, where the Graphics entries pass fixed values.
      functionGroup
          .AddFunction    ("SelectSSFx" + type.ToString() + "Page1", regularity: null, regular: null, maxBandCount: null, location: AssignerFunctionLocation.Mutable)
          .AddFunction    ("SelectSSFx" + type.ToString() + "Page2", regularity: null, regular: null, maxBandCount: null, location: AssignerFunctionLocation.Mutable)
          .AddFunction    ("SelectSSFx" + type.ToString() + "Page3", regularity: null, regular: null, maxBandCount: null, location: AssignerFunctionLocation.Mutable)
    ;
      
      // Bands run from 1 to 32 inclusive, and each band number is passed as maxBandCount, so band
      // 1 gets 1 and band 32 gets 32.
      for (int band = 1; band <= MEqMaxBandCount; ++band)
      {
        // Each band gets its Graphics functions plus a Mutable thumb selector that carries the
        // same band number. These entries line up with the per-band controls that share that
        // number.
        functionGroup
          .AddFunction    (type.ToString() + "Gain",        regularity: AssignerRegularity.Continuous,  regular: 0,       maxBandCount: band,  location: AssignerFunctionLocation.Graphics)
          .AddFunction    (type.ToString() + "Gain",    regularity: AssignerRegularity.Continuous,  regular: 0,       maxBandCount: band,  location: AssignerFunctionLocation.Graphics)
          .AddFunction    (type.ToString() + "FreqLabel",   regularity: AssignerRegularity.Continuous,  regular: 0,       maxBandCount: band,  location: AssignerFunctionLocation.Graphics)
          .AddFunction    ("SelectSSFx" + type.ToString() + "Thumb", regularity: null, regular: null, maxBandCount: band, location: AssignerFunctionLocation.Mutable)

          .AddFunction    (type.ToString() + "BandSwitch",  regularity: AssignerRegularity.Continuous,  regular: 0,       maxBandCount: band,  location: AssignerFunctionLocation.Graphics);
      }
      // The group is returned holding the fixed functions, the page selectors and then the
      // per-band entries, in that order.
      return functionGroup;
    }
  }
}
