/*
 * Builds the tablet strip's helper functions: prev/next path controls, bus select and paging
 * functions, radio selectors for the aux and stem detail views, the per-bus gain and pan detail
 * groups, per-index bus number displays and a tablet lock toggle. Several methods share state
 * through the class's properties and fields. BuildBusPagingFunctions registers its paging
 * functions with select functions that BuildBusSelectionFunctions creates, so selection must be
 * built first. The group ids made in MakeBusGainAndPanGroups have to match the text names handed
 * to the radio selectors in BuildBusRoutingPanSelectionFunctions.
 */
using System;
using System.Linq;
using PRIRORA.AssignerGroups;
using PRIRORA.AssignerLib;
using PRIRORA.GraphicsAssignerLib;
using PRIRORA.NetworkTypes;
using PRIRORA.UIConfig;

namespace PRIRORA.LiveTabletBridge.AssignerConfig.GroupBuilders
{
  internal partial class StripGroups : GroupBuilder
  {
    /// <summary>
    /// Builds one function group per specifier that GetFunctionGroupSpecifiers returns for each
    /// layerable path regularity (both filters null). Every group gets the same decrement and
    /// increment pair.
    /// </summary>
    private void BuildInstancedFunctions()
    {
      foreach (FunctionGroupSpecifier groupSpecifier in PathRegularityConfig.AllLayerablePathRegularities.SelectMany(curRegularity => GetFunctionGroupSpecifiers(curRegularity, null, null)))
      {
        // The id joins m_instancePrefix with the group name, and the specifier's ToFunctionGroupId
        // makes it distinct per regularity. The group object itself is not kept in a field here.
        var pathProcessingFunctionGroup = new FunctionGroup(groupSpecifier.ToFunctionGroupId(m_instancePrefix + PathProcessingInstancedFunctionGroupName));

        // Both entries are global static functions at index 0, so they do not vary with the
        // specifier; only the owning group differs.
        pathProcessingFunctionGroup.AddFunction(m_instancePrefix + "TabletPathProcessingControls.DecrementSelectedPath", AssignerRegularity.Global, 0, 0, AssignerFunctionLocation.StaticFunction);
        pathProcessingFunctionGroup.AddFunction(m_instancePrefix + "TabletPathProcessingControls.IncrementSelectedPath", AssignerRegularity.Global, 0, 0, AssignerFunctionLocation.StaticFunction);
      }
    }

    /// <summary>
    /// For each of seven bus controls, builds a "BusDetailsFunctions.&lt;bus&gt;.&lt;control&gt;"
    /// group holding one BusPageFunctionGroup per bus control slot, all sharing pagingFunction.
    /// Every slot gets six entries in a fixed order: PathInUse, RouteIn, two control entries,
    /// PathLabel and a display. NoFunctionId fills any entry the source cannot use, so the
    /// positions stay the same in every slot.
    /// </summary>
    private void MakeBusGainAndPanGroups(FunctionGroupSpecifier groupSpecifier, AssignerRegularity busRegularity, PagingFunction pagingFunction)
    {
      AssignerRegularity sourceRegularity = groupSpecifier.Regularity;
      // Gain and pan presence are asked for this exact source and bus regularity pair. Pan
      // presence decides six of the seven controls, since width, divergence, front/rear, depth and
      // LFE all follow hasPan.
      bool hasGain = PathRegularityConfig.HasCrosspointGainControlToBusRegularity(sourceRegularity, busRegularity);
      bool hasPan = PathRegularityConfig.HasCrosspointPanControlToBusRegularity(sourceRegularity, busRegularity);
      bool routesToBus = PathRegularityConfig.RoutesToBusRegularity(sourceRegularity, busRegularity);

      // These four arrays are parallel, and index i describes one control in each. They must stay
      // the same length and order, because the loop bound comes from functionPrefixes alone.
      string[] controlNames = { "Gain", "Pan", "Width", "Divergence", "FrontRearPan", "Depth", "LFEGain" };
      string[] functionPrefixes = { "RouteGain", "PanLeftRight", "PanWidth", "PanDivergence", "PanFrontRear", "PanDepth", "PanLFEGain" };
      string[] classicFontPrefixes = { ":Gain", ":Pan", ":Width", ":Diverg.", ":F/R", ":Depth", ":LFE" };
      // Example: a source with gain but no pan gets real functions at index 0 (Gain) only. The
      // other six groups get two NoFunctionId entries in each slot.
      bool[] controlPresence = { hasGain, hasPan, hasPan, hasPan, hasPan, hasPan, hasPan };

      for (int i = 0; i < functionPrefixes.Length; i++)
      {
        string controlName = controlNames[i];
        string functionPrefix = functionPrefixes[i];
        string classicFontPrefix = classicFontPrefixes[i];
        bool hasAllFunctions = controlPresence[i];

        // The id includes busRegularity's string form. For the aux bus and the Gain control it
        // must come out as the "BusDetailsFunctions.Aux.Gain" name used by the radio selector.
        var viewFunctions = new FunctionGroup(groupSpecifier.ToFunctionGroupId("BusDetailsFunctions." + busRegularity + "." + controlName));

        for (int curBusControl = 0; curBusControl < s_numBusControls[busRegularity]; curBusControl++)
        {
          // Each slot's id adds curBusControl as an index, so the slots stay distinct while
          // sharing one paging function.
          var busPageFunctionGroup = new BusPageFunctionGroup(groupSpecifier.ToFunctionGroupId("BDFunctions." + busRegularity + "." + controlName, curBusControl), pagingFunction);
          viewFunctions.AddFunctionGroup(busPageFunctionGroup);

          busPageFunctionGroup.AddFunction("PathInUse", AssignerRegularity.None, -1, 0, AssignerFunctionLocation.InstancedFunction);

          // When the source does not route to this bus, a placeholder keeps RouteIn's position
          // taken.
          if (routesToBus)
            busPageFunctionGroup.AddFunction("RouteIn", null, null, -2, AssignerFunctionLocation.InstancedFunction);
          else
            busPageFunctionGroup.AddFunction(NoFunctionId);

          if (hasAllFunctions)
          {
            // The same function prefix is added twice with the same offset. The else branch
            // mirrors this with two placeholders, so the entry count stays at six either way.
            int? instanceOffset = -2;
            busPageFunctionGroup.AddFunction(functionPrefix, null, null, instanceOffset, AssignerFunctionLocation.InstancedFunction);
            busPageFunctionGroup.AddFunction(functionPrefix, null, null, instanceOffset, AssignerFunctionLocation.InstancedFunction);
          }
          else
          {
            busPageFunctionGroup.AddFunction(NoFunctionId);
            busPageFunctionGroup.AddFunction(NoFunctionId);
          }

          busPageFunctionGroup.AddFunction("PathLabel", AssignerRegularity.None, -1, 0, AssignerFunctionLocation.InstancedFunction);

          // The display uses the short label for this control, such as ":Diverg." for Divergence,
          // shown in red.
          busPageFunctionGroup.AddFunction(CommonFunctionStore.GetDisplayFunctionId(classicFontPrefix, LedColourType.Red));
        }
      }
    }

    /// <summary>
    /// Creates the paging functions for each bus type and stores them in the class's properties. It
    /// then registers them with the select functions, which must already exist.
    /// </summary>
    private void BuildBusPagingFunctions()
    {
      // Aux and stem page sizes are the literals 12 and 16. The aux paging function is not
      // registered with any select function here.
      AuxPagingFunction = new PagingFunction("TabletAuxPaging", AssignerRegularity.Static, 0, 0, "Aux", AssignerRegularity.Aux, "TabletAuxPaging.Range", LedColourType.Bright, 12);
      StemPagingFunction = new PagingFunction("TabletStemPaging", AssignerRegularity.Static, 0, 0, "Stem", AssignerRegularity.RegularStem, "TabletStemPaging.Range", LedColourType.Green, 16);

      StemSelectFunction.RegisterPagingFunction(StemPagingFunction);

      // Master and dry master sizes come from s_numMasterControls. Each paging function is also
      // stored in m_masterPagingFunctions under its regularity.
      MasterPagingFunction = new PagingFunction("TabletMasterPaging", AssignerRegularity.Static, 0, 0, "Master", AssignerRegularity.Master, "TabletMasterPaging.Range", LedColourType.Yellow, s_numMasterControls[AssignerRegularity.Master]);
      MasterSelectFunction.RegisterPagingFunction(MasterPagingFunction);
      m_masterPagingFunctions[AssignerRegularity.Master] = MasterPagingFunction;

      DryMasterPagingFunction = new PagingFunction("TabletDryMasterPaging", AssignerRegularity.Static, 0, 0, "DryMaster", AssignerRegularity.DryMaster, "TabletDryMasterPaging.Range", LedColourType.Yellow, s_numMasterControls[AssignerRegularity.DryMaster]);
      DryMasterSelectFunction.RegisterPagingFunction(DryMasterPagingFunction);
      m_masterPagingFunctions[AssignerRegularity.DryMaster] = DryMasterPagingFunction;

      VcaPagingFunction = new PagingFunction("VcaDetailViewPaging", AssignerRegularity.Static, 0, 0, "VCA", AssignerRegularity.RegularVca, "VcaDetailViewPaging.Range", LedColourType.Red, NumVcasInVcaMgDisplay);
      // The mute group page size is NumMuteGroupsInVcaMgDisplay plus 6.
      MuteGroupDetailViewPagingFunction = new PagingFunction("MuteGroupDetailViewPaging", AssignerRegularity.Static, 0, 0, "MG", AssignerRegularity.RegularMuteGroup, "MuteGroupDetailViewPaging.Range", LedColourType.Red, NumMuteGroupsInVcaMgDisplay + 6);
      MuteGroupBusSelectFunction.RegisterPagingFunction(MuteGroupDetailViewPagingFunction);

      // This is the second paging function registered with MasterSelectFunction, after
      // MasterPagingFunction, and it has a page size of 1.
      MasterSinglePagingFunction = new PagingFunction("SingleMasterPaging", AssignerRegularity.Static, 0, 0, "Master", AssignerRegularity.Master, "SingleMasterPaging.Range", LedColourType.Red, 1);
      MasterSelectFunction.RegisterPagingFunction(MasterSinglePagingFunction);
    }

    /// <summary>
    /// Creates the four bus select functions that BuildBusPagingFunctions registers paging with.
    /// The master select covers both Master and DryMaster regularities, while the dry master select
    /// covers DryMaster only.
    /// </summary>
    private void BuildBusSelectionFunctions()
    {
      StemSelectFunction = new BusSelectFunction("SelectedStem", AssignerRegularity.Static, 0, 0, new[] {"Stem"}, new[] { AssignerRegularity.RegularStem }, "StemSelect");
      MasterSelectFunction = new BusSelectFunction("SelectedMaster", AssignerRegularity.Static, 0, 0, new[] {"Mstr", "Master"}, new[] { AssignerRegularity.Master, AssignerRegularity.DryMaster }, "MasterSelect");
      DryMasterSelectFunction = new BusSelectFunction("SelectedDryMaster", AssignerRegularity.Static, 0, 0, new[] {"DMsr", "DryMaster"}, new[] { AssignerRegularity.DryMaster }, "DryMasterSelect");
      MuteGroupBusSelectFunction = new BusSelectFunction("SelectedMuteGroup", AssignerRegularity.Static, 0, 0, new[] { "MG", "Mute Group" }, new[] { AssignerRegularity.RegularMuteGroup }, "MuteGroupSelect");
    }

    private void BuildBusRoutingPanSelectionFunctions()
    {
      // Passing true to RoutesToAuxes, this keeps only the path regularities that route to auxes.
      // ToArray fixes the specifier list before it is handed to the selector.
      FunctionGroupSpecifier[] auxGroupSpecifiers = PathRegularityConfig.AllPathRegularities.Where(curRegularity => PathRegularityConfig.RoutesToAuxes(curRegularity, true)).SelectMany(curRegularity => GetFunctionGroupSpecifiers(curRegularity, null, null)).ToArray();

      // Each entry selects which BusDetailsFunctions group is shown. The names here are expected
      // to match the group ids built in MakeBusGainAndPanGroups, such as
      // "BusDetailsFunctions.Aux.Gain".
      new RadioGroupSelectionFunctions(AssignerRegularity.Static, 0, 0, new[] { PathProcessingFunctionGroupName }, new[] { "AuxDetailsPerAux" }, auxGroupSpecifiers, new[]
      {
        new RadioGroupSelectionFunctions.FunctionDetails("SelectAuxGain", new[] { "Gain" }, new[] { "BusDetailsFunctions.Aux.Gain" }),
        new RadioGroupSelectionFunctions.FunctionDetails("SelectAuxPan", new[] { "Pan" }, new[] { "BusDetailsFunctions.Aux.Pan" }),
        new RadioGroupSelectionFunctions.FunctionDetails("SelectAuxWidth", new[] { "Width" }, new[] { "BusDetailsFunctions.Aux.Width" }),
        new RadioGroupSelectionFunctions.FunctionDetails("SelectAuxDivergence", new[] { "Div", "Divergence" }, new[] { "BusDetailsFunctions.Aux.Divergence" }),
        new RadioGroupSelectionFunctions.FunctionDetails("SelectAuxFrontRearPan", new[] { "F/R", "Front/Rear" }, new[] { "BusDetailsFunctions.Aux.FrontRearPan" }),
        new RadioGroupSelectionFunctions.FunctionDetails("SelectAuxDepth", new[] { "Depth" }, new[] { "BusDetailsFunctions.Aux.Depth" }),
        new RadioGroupSelectionFunctions.FunctionDetails("SelectAuxLFEGain", new[] { "LFE", "LFE Gain" }, new[] { "BusDetailsFunctions.Aux.LFEGain" })
      }, LedColourType.Bright);

      // This mirrors the aux selector with stem names and a green LED. The colours match the
      // paging functions: aux paging is Bright and stem paging is Green.
      FunctionGroupSpecifier[] stemGroupSpecifiers = PathRegularityConfig.AllPathRegularities.Where(curRegularity => PathRegularityConfig.RoutesToStems(curRegularity, true)).SelectMany(curRegularity => GetFunctionGroupSpecifiers(curRegularity, null, null)).ToArray();

      new RadioGroupSelectionFunctions(AssignerRegularity.Static, 0, 0, new[] { PathProcessingFunctionGroupName }, new[] { "StemDetailsPerStem" }, stemGroupSpecifiers, new[]
      {
        new RadioGroupSelectionFunctions.FunctionDetails("SelectStemGain", new[] { "Gain" }, new[] { "BusDetailsFunctions.Stem.Gain" }),
        new RadioGroupSelectionFunctions.FunctionDetails("SelectStemPan", new[] { "Pan" }, new[] { "BusDetailsFunctions.Stem.Pan" }),
        new RadioGroupSelectionFunctions.FunctionDetails("SelectStemWidth", new[] { "Width" }, new[] { "BusDetailsFunctions.Stem.Width" }),
        new RadioGroupSelectionFunctions.FunctionDetails("SelectStemDivergence", new[] { "Div", "Divergence" }, new[] { "BusDetailsFunctions.Stem.Divergence" }),
        new RadioGroupSelectionFunctions.FunctionDetails("SelectStemFrontRearPan", new[] { "F/R", "Front/Rear" }, new[] { "BusDetailsFunctions.Stem.FrontRearPan" }),
        new RadioGroupSelectionFunctions.FunctionDetails("SelectStemDepth", new[] { "Depth" }, new[] { "BusDetailsFunctions.Stem.Depth" }),
        new RadioGroupSelectionFunctions.FunctionDetails("SelectStemLFEGain", new[] { "LFE", "LFE Gain" }, new[] { "BusDetailsFunctions.Stem.LFEGain" })
      }, LedColourType.Green);
    }

    /// <summary>
    /// Creates one BusPagesFunction per bus type. Each uses s_busPageSize except VCA, which uses
    /// NumVcasInVcaMgDisplay, the same size as VcaPagingFunction.
    /// </summary>
    private void BuildPerAssignerHelpers()
    {
      m_auxBusPagesFunction = new BusPagesFunction("BusPages.Aux", AssignerRegularity.Static, 0, 0, AssignerRegularity.Aux, s_busPageSize);
      m_stemBusPagesFunction = new BusPagesFunction("BusPages.Stem", AssignerRegularity.Static, 0, 0, AssignerRegularity.RegularStem, s_busPageSize);
      m_dryAuxBusPagesFunction = new BusPagesFunction("BusPages.DryAux", AssignerRegularity.Static, 0, 0, AssignerRegularity.DryAux, s_busPageSize);
      m_dryStemBusPagesFunction = new BusPagesFunction("BusPages.DryStem", AssignerRegularity.Static, 0, 0, AssignerRegularity.DryStem, s_busPageSize);
      m_masterBusPagesFunction = new BusPagesFunction("BusPages.Master", AssignerRegularity.Static, 0, 0, AssignerRegularity.Master, s_busPageSize);
      m_dryMasterBusPagesFunction = new BusPagesFunction("BusPages.DryMaster", AssignerRegularity.Static, 0, 0, AssignerRegularity.DryMaster, s_busPageSize);
      m_vcaBusPagesFunction = new BusPagesFunction("BusPages.Vca", AssignerRegularity.Static, 0, 0, AssignerRegularity.RegularVca, NumVcasInVcaMgDisplay);

      // Only a NetworkFunctionId is made for PerVcaMaxPaths; no function object is built for it
      // here.
      m_perVcaNumRegularsFunctionId = new NetworkFunctionId("PerVcaMaxPaths", AssignerRegularity.Instanced, 0, 0, AssignerFunctionLocation.InstancedFunction);
    }

    /// <summary>
    /// Creates one index display per regular of each bus type. Functions of the same type share a
    /// name and differ only by regularIndex.
    /// </summary>
    private void BuildTabletBusPageGroupHelpers()
    {
      foreach (int regularIndex in AssignerRegularity.RegularMuteGroup.AllRegulars())
      {
        new IndexFormatDisplayFunction(s_mgIndexFormatFuncName, AssignerRegularity.Static, 0, regularIndex, "{0}", AssignerRegularity.RegularMuteGroup, LedColourType.Red);
      }

      foreach (int regularIndex in AssignerRegularity.RegularVca.AllRegulars())
      {
        new IndexFormatDisplayFunction(s_vcaIndexFormatFuncName, AssignerRegularity.Static, 0, regularIndex, "{0}", AssignerRegularity.RegularVca, LedColourType.Red);
      }

      foreach (int regularIndex in AssignerRegularity.Master.AllRegulars())
      {
        new IndexFormatDisplayFunction(s_masterIndexFormatFuncName, AssignerRegularity.Static, 0, regularIndex, "{0}", AssignerRegularity.Master, LedColourType.Red);
      }

      foreach (int regularIndex in AssignerRegularity.DryMaster.AllRegulars())
      {
        // Dry masters are the only type with a prefix in the format, so their number is shown
        // after an asterisk.
        new IndexFormatDisplayFunction(s_dryMasterIndexFormatFuncName, AssignerRegularity.Static, 0, regularIndex, "*{0}", AssignerRegularity.DryMaster, LedColourType.Red);
      }
    }

    /// <summary>
    /// Only the lock toggle's Id is kept, in m_tabletLockFunctionId, for use elsewhere in the
    /// class.
    /// </summary>
    private void BuildMiscHelperFunctions()
    {
      var tabletLockFunction = new ToggleSwitchFunction("TabletLock", AssignerRegularity.Static, 0, 0, new[] { "Lock", "Tablet Lock" });
      m_tabletLockFunctionId = tabletLockFunction.Id;
    }
  }
}
