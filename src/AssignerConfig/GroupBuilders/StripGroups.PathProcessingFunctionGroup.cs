/*
 * Builds the function-group tree that lays out each path's processing controls: labels, inserts,
 * the fader strip, bypass switches, full EQ, dynamics, aux, stem and master sends, pan, VCA and
 * mute-group membership, delay and all-pass, and input details. One root group is built per
 * specifier, and the order of the AddFunction and AddFunctionGroup calls sets the slot position of
 * every control. Each optional block is chosen by a PathRegularityConfig capability check. When a
 * capability is missing, NoFunctionId entries or GetNoFunctionGroup(n) placeholders are added with
 * as many slots as the real content, so all paths keep the same shape. The blank full-EQ group is
 * built once into a static field and shared by every path without EQ. Paging functions and
 * page-count functions come from instance fields, and aux or stem routing also calls
 * MakeBusGainAndPanGroups.
 */
using System;
using System.Linq;
using PRIRORA.AssignerGroups;
using PRIRORA.AssignerLib;
using PRIRORA.GraphicsAssignerLib;
using PRIRORA.GraphicsAssignerLib.Functions;
using PRIRORA.NetworkTypes;
using PRIRORA.UIConfig;

namespace PRIRORA.LiveTabletBridge.AssignerConfig.GroupBuilders
{
	partial class StripGroups : GroupBuilder
	{
		/// <summary>
		/// Walks every specifier and builds a separate root group for each one. Nothing is
		/// returned; the results live in the FunctionGroup objects created here. Fields such as
		/// m_auxBusPagesFunction, m_stemBusPagesFunction, m_masterBusPagesFunction and
		/// m_vcaBusPagesFunction are read through .Id, so they must already be set when a path
		/// reaches those branches.
		/// </summary>
		private void BuildPathProcessingFunctionGroup()
		{
			// SelectMany flattens the specifiers of every layerable regularity into one sequence.
			// For example, if one regularity yields three specifiers, three independent path
			// groups are built for it.
			foreach (var specifier in PathRegularityConfig.AllLayerablePathRegularities.SelectMany((AssignerRegularity curRegularity) => GetFunctionGroupSpecifiers(curRegularity)))
			{
				var regularity = specifier.Regularity;
				int regular = specifier.Regular;
				// A slave regularity shows the label of its master, so a slave path displays the
				// same label text as the regularity it follows.
				AssignerRegularity labelRegularity = (regularity.IsSlaveRegularity()) ? regularity.GetMasterRegularity() : regularity;
				// Only changes the names of the two enable functions in the full EQ group, at the
				// EQ/Filter loop below.
				bool hasDedicatedActivate = PathRegularityConfig.HasBlockActivate(regularity);
				FunctionId pathLabelFunction = CommonFunctionStore.GetDisplayFunctionId(labelRegularity.Label());
				FunctionId regularFormattedDisplayFunction = CommonTempestFunctionStore.GetRegularFormatDisplayFunction(regularity, regular);
				// Every group id in this tree is derived from the specifier, so groups with the
				// same suffix stay distinct from one specifier to the next.
				FunctionGroup pathGroup = new FunctionGroup(specifier.ToFunctionGroupId(PathProcessingFunctionGroupName));
				// These first slots are the lock, the label display, the formatted regular display
				// and PathLabel. Inserting or removing any call here shifts every later slot in
				// the root group.
				pathGroup.AddFunction(m_tabletLockFunctionId);
				pathGroup.AddFunction(pathLabelFunction);
				pathGroup.AddFunction(regularFormattedDisplayFunction);
				pathGroup.AddFunction("PathLabel");
				// A format short name is offered only for formatted paths that are not slaves;
				// every other path gets one blank slot so that the colour LED keeps its position.
				// The fader group below repeats the same test.
				if (PathRegularityConfig.IsFormattedPath(specifier.Regularity) && !specifier.Regularity.IsSlaveRegularity())
				{
					pathGroup.AddFunction("FormatShortName", null, null, 0);
				}
				else
				{
					pathGroup.AddFunction(NoFunctionId);
				}
				pathGroup.AddFunction("PathColourLed", null, null, 0);
				// The same array variable is reassigned later for input sources A and B.
				string[] parts = new string[2]
				{
					"A",
					"B"
				};
				foreach (string part in parts)
				{
					// Each insert, A and B, gets a context group holding an image group of exactly
					// two slots.
					FunctionGroup insertContextGroup = new FunctionGroup(specifier.ToFunctionGroupId("InsertContextFunctions.Insert" + part));
					pathGroup.AddFunctionGroup(insertContextGroup);
					FunctionGroup insertImageGroup = new FunctionGroup(specifier.ToFunctionGroupId("InsertContext" + part + "FXImage"));
					insertContextGroup.AddFunctionGroup(insertImageGroup);
					// Without two inserts, both slots are filled with NoFunctionId, so the image
					// group still holds two entries for each insert.
					if (PathRegularityConfig.HasTwoInserts(regularity))
					{
						// The part letter goes into both the function name and the constructor,
						// giving the two inserts distinct effect-type functions.
						insertImageGroup.AddFunction(new InsertEffectTypeFunction("InsertEffectType." + part, regularity, regular, 0, part).Id);
						insertImageGroup.AddFunction("InsertRackSlot" + part);
					}
					else
					{
						insertImageGroup.AddFunction(NoFunctionId);
						insertImageGroup.AddFunction(NoFunctionId);
					}
				}
				// Fills ten slots in fixed order: label, gain, colour LED, meter or blank, label
				// display, formatted display, mute, solo or blank, an unconditional blank, and
				// format short name or blank.
				FunctionGroup faderControlGroup = new FunctionGroup(specifier.ToFunctionGroupId("PathFaderControlFunctions"));
				pathGroup.AddFunctionGroup(faderControlGroup);
				faderControlGroup.AddFunction("PathLabel", null, null, 0);
				faderControlGroup.AddFunction("FaderGain", null, null, 0);
				faderControlGroup.AddFunction("PathColourLed", null, null, 0);
				if (PathRegularityConfig.HasMeter(specifier.Regularity))
				{
					faderControlGroup.AddFunction("Meter", null, null, 0);
				}
				else
				{
					faderControlGroup.AddFunction(NoFunctionId);
				}
				faderControlGroup.AddFunction(pathLabelFunction);
				faderControlGroup.AddFunction(regularFormattedDisplayFunction);
				faderControlGroup.AddFunction("FaderMute", null, null, 0);
				if (PathRegularityConfig.HasSolo(regularity))
				{
					// Solo is the only fader-group entry placed with
					// AssignerFunctionLocation.OnControl.
					faderControlGroup.AddFunction("Momentary.Solo", null, null, 0, AssignerFunctionLocation.OnControl);
				}
				else
				{
					faderControlGroup.AddFunction(NoFunctionId);
				}
				// This blank slot is added on every path, so the format short name always sits in
				// the tenth position.
				faderControlGroup.AddFunction(NoFunctionId);
				if (PathRegularityConfig.IsFormattedPath(specifier.Regularity) && !specifier.Regularity.IsSlaveRegularity())
				{
					faderControlGroup.AddFunction("FormatShortName", null, null, 0);
				}
				else
				{
					faderControlGroup.AddFunction(NoFunctionId);
				}
				// The bypass area is eight single-function groups in this order: EQ, Filter, Comp,
				// Gate, Delay, AllPass, Insert A, Insert B. Each missing capability is replaced by
				// a one-slot blank group, so the order holds on every path.
				if (PathRegularityConfig.HasEQ(regularity))
				{
					FunctionGroup bypassEqGroup = new FunctionGroup(specifier.ToFunctionGroupId("BypassEQFunctions"));
					pathGroup.AddFunctionGroup(bypassEqGroup);
					bypassEqGroup.AddFunction("EQIn");
					FunctionGroup bypassFilterGroup = new FunctionGroup(specifier.ToFunctionGroupId("BypassFilterFunctions"));
					pathGroup.AddFunctionGroup(bypassFilterGroup);
					bypassFilterGroup.AddFunction("FilterIn");
				}
				else
				{
					pathGroup.AddFunctionGroup(GetNoFunctionGroup(1));
					pathGroup.AddFunctionGroup(GetNoFunctionGroup(1));
				}
				if (PathRegularityConfig.HasDynamics(regularity))
				{
					FunctionGroup bypassCompGroup = new FunctionGroup(specifier.ToFunctionGroupId("BypassCompFunctions"));
					pathGroup.AddFunctionGroup(bypassCompGroup);
					bypassCompGroup.AddFunction("CompIn");
					FunctionGroup bypassGateGroup = new FunctionGroup(specifier.ToFunctionGroupId("BypassGateFunctions"));
					pathGroup.AddFunctionGroup(bypassGateGroup);
					bypassGateGroup.AddFunction("GateIn");
				}
				else
				{
					pathGroup.AddFunctionGroup(GetNoFunctionGroup(1));
					pathGroup.AddFunctionGroup(GetNoFunctionGroup(1));
				}
				if (PathRegularityConfig.HasDelay(regularity))
				{
					FunctionGroup bypassDelayGroup = new FunctionGroup(specifier.ToFunctionGroupId("BypassDelayFunctions"));
					pathGroup.AddFunctionGroup(bypassDelayGroup);
					bypassDelayGroup.AddFunction("DelayIn");
				}
				else
				{
					pathGroup.AddFunctionGroup(GetNoFunctionGroup(1));
				}
				if (PathRegularityConfig.HasAllPass(regularity))
				{
					FunctionGroup bypassAllPassGroup = new FunctionGroup(specifier.ToFunctionGroupId("BypassAllPassFunctions"));
					pathGroup.AddFunctionGroup(bypassAllPassGroup);
					bypassAllPassGroup.AddFunction("AllPassIn");
				}
				else
				{
					pathGroup.AddFunctionGroup(GetNoFunctionGroup(1));
				}
				if (PathRegularityConfig.HasTwoInserts(regularity))
				{
					FunctionGroup bypassInsertAGroup = new FunctionGroup(specifier.ToFunctionGroupId("BypassInsertAFunctions"));
					pathGroup.AddFunctionGroup(bypassInsertAGroup);
					bypassInsertAGroup.AddFunction("InsertInA");
					FunctionGroup bypassInsertBGroup = new FunctionGroup(specifier.ToFunctionGroupId("BypassInsertBFunctions"));
					pathGroup.AddFunctionGroup(bypassInsertBGroup);
					bypassInsertBGroup.AddFunction("InsertInB");
				}
				else
				{
					pathGroup.AddFunctionGroup(GetNoFunctionGroup(1));
					pathGroup.AddFunctionGroup(GetNoFunctionGroup(1));
				}
				if (!PathRegularityConfig.HasEQ(regularity))
				{
					// The blank group is built lazily on first need and then reused. Because it is
					// static, every path without EQ, across all instances, adds this same object
					// to its own root group.
					if (s_blankFullEQFunctionGroup == null)
					{
						// The loops mirror the real layout when NumNormalEqBands is 4: 2 enable
						// slots, 20 band slots (4 bands × 5), 8 filter slots (2 filters × 4), four
						// 3-slot label groups, and a 22-slot picker group (4 type labels + 12 EQ
						// types + 6 filter types). If the band count changes, this blank no longer
						// matches.
						s_blankFullEQFunctionGroup = new FunctionGroup("BlankBayFullEQFunctions", AssignerRegularity.ControlFeed, 0, 0);
						for (int i = 0; i < 2; i++)
						{
							s_blankFullEQFunctionGroup.AddFunction(NoFunctionId);
						}
						for (int i = 0; i < 20; i++)
						{
							s_blankFullEQFunctionGroup.AddFunction(NoFunctionId);
						}
						for (int i = 0; i < 8; i++)
						{
							s_blankFullEQFunctionGroup.AddFunction(NoFunctionId);
						}
						for (int i = 0; i < 4; i++)
						{
							s_blankFullEQFunctionGroup.AddFunctionGroup(GetNoFunctionGroup(3));
						}
						s_blankFullEQFunctionGroup.AddFunctionGroup(GetNoFunctionGroup(22));
					}
					pathGroup.AddFunctionGroup(s_blankFullEQFunctionGroup);
				}
				else
				{
					FunctionGroup fullEqGroup = new FunctionGroup(specifier.ToFunctionGroupId("SmallScreenFullEQFunctions"));
					pathGroup.AddFunctionGroup(fullEqGroup);
					string[] blockNames = new string[2]
					{
						"EQ",
						"Filter"
					};
					foreach (string blockName in blockNames)
					{
						// For example, with a dedicated activate the slots are "EQIn/Activate" and
						// "FilterIn/Activate"; otherwise they are "EQIn" and "FilterIn".
						fullEqGroup.AddFunction(blockName + (hasDedicatedActivate ? "In/Activate" : "In"));
					}
					// Each band adds five consecutive functions indexed by band number. Band 2,
					// for example, adds EQGraph, EQFreq, EQGain, EQQ and EQSectionReset, all with
					// index 2.
					for (int band = 1; band <= NumNormalEqBands; band++)
					{
						fullEqGroup.AddFunction("EQGraph", null, null, band).AddFunction("EQFreq", null, null, band).AddFunction("EQGain", null, null, band)
							.AddFunction("EQQ", null, null, band)
							.AddFunction("EQSectionReset", null, null, band);
					}
					// Each of the two filters takes four slots, and FilterFreq appears twice in
					// them.
					for (int filter = 1; filter <= 2; filter++)
					{
						fullEqGroup.AddFunction("FilterGraph", null, null, filter).AddFunction("FilterFreq", null, null, filter).AddFunction("FilterSectionReset", null, null, filter)
							.AddFunction("FilterFreq", null, null, filter);
					}
					// Each band gets its own label group, with the band number in the group id, so
					// band 3 uses the id suffix "SmallScreenFullEQLabelFunctions.3".
					for (int band = 1; band <= NumNormalEqBands; band++)
					{
						FunctionGroup eqLabelGroup = new FunctionGroup(specifier.ToFunctionGroupId("SmallScreenFullEQLabelFunctions." + band));
						eqLabelGroup.AddFunction("EQFreq", null, null, band).AddFunction("EQGain", null, null, band).AddFunction("EQQ", null, null, band);
						fullEqGroup.AddFunctionGroup(eqLabelGroup);
					}
					// The picker holds one type label per band, then the types each band offers,
					// with the band numbers 1 to 4 written out explicitly. After those come three
					// high-pass slopes for filter 1 and three low-pass slopes for filter 2.
					FunctionGroup funcGroup = new FunctionGroup(specifier.ToFunctionGroupId("FilterTypePickerFunctions"));
					for (int band = 1; band <= NumNormalEqBands; band++)
					{
						funcGroup.AddFunction("EQTypeLabel", null, null, band);
					}
					funcGroup.AddFunction("EQTypeLowShelve", null, null, 1).AddFunction("EQTypeConstantQ", null, null, 1).AddFunction("EQTypeParametric", null, null, 1)
						.AddFunction("EQTypeConstantQ", null, null, 2)
						.AddFunction("EQTypeParametric", null, null, 2)
						.AddFunction("EQTypeNotch", null, null, 2)
						.AddFunction("EQTypeConstantQ", null, null, 3)
						.AddFunction("EQTypeParametric", null, null, 3)
						.AddFunction("EQTypeNotch", null, null, 3)
						.AddFunction("EQTypeHighShelve", null, null, 4)
						.AddFunction("EQTypeConstantQ", null, null, 4)
						.AddFunction("EQTypeParametric", null, null, 4);
					funcGroup.AddFunction("FilterTypeHighPass24dB", null, null, 1).AddFunction("FilterTypeHighPass18dB", null, null, 1).AddFunction("FilterTypeHighPass12dB", null, null, 1)
						.AddFunction("FilterTypeLowPass24dB", null, null, 2)
						.AddFunction("FilterTypeLowPass18dB", null, null, 2)
						.AddFunction("FilterTypeLowPass12dB", null, null, 2);
					fullEqGroup.AddFunctionGroup(funcGroup);
				}
				// The blank group has 50 slots, matching the 50 functions in the chain below.
				// Several comp and gate parameters appear twice in that chain, and each repeat
				// takes its own slot.
				if (!PathRegularityConfig.HasDynamics(regularity))
				{
					pathGroup.AddFunctionGroup(GetNoFunctionGroup(50));
				}
				else
				{
					FunctionGroup compGateGroup = new FunctionGroup(specifier.ToFunctionGroupId("CompGateFunctions"));
					pathGroup.AddFunctionGroup(compGateGroup);
					compGateGroup.AddFunction("CompReset").AddFunction("GateReset")
						.AddFunction("CompAutoMakeupGain")
						.AddFunction("CompMeter")
						.AddFunction("GateStatusMeter")
						.AddFunction("GateIn")
						.AddFunction("CompExternalSidechain")
						.AddFunction("GateExternalSidechain")
						.AddFunction("CompFiltIn")
						.AddFunction("GateFiltIn")
						.AddFunction("CompAttackTime")
						.AddFunction("CompReleaseTime")
						.AddFunction("CompHoldoffTime")
						.AddFunction("GateAttackTime")
						.AddFunction("GateReleaseTime")
						.AddFunction("GateHoldoffTime")
						.AddFunction("CompThreshold")
						.AddFunction("CompKnee")
						.AddFunction("CompRatio")
						.AddFunction("GateThreshold")
						.AddFunction("GateKnee")
						.AddFunction("GateRange")
						.AddFunction("CompMomentaryKeySolo")
						.AddFunction("CompEnableWarmth")
						.AddFunction("GateMomentaryKeySolo")
						.AddFunction("GateExpand")
						.AddFunction("CompAttackTime")
						.AddFunction("CompReleaseTime")
						.AddFunction("CompHoldoffTime")
						.AddFunction("GateAttackTime")
						.AddFunction("GateReleaseTime")
						.AddFunction("GateHoldoffTime")
						.AddFunction("CompThreshold")
						.AddFunction("CompKnee")
						.AddFunction("CompRatio")
						.AddFunction("GateThreshold")
						.AddFunction("GateKnee")
						.AddFunction("GateRange")
						.AddFunction("GateSlope")
						.AddFunction("CompHPFFrequency")
						.AddFunction("CompHPFFrequency")
						.AddFunction("CompLPFFrequency")
						.AddFunction("CompLPFFrequency")
						.AddFunction("GateHPFFrequency")
						.AddFunction("GateHPFFrequency")
						.AddFunction("GateLPFFrequency")
						.AddFunction("GateLPFFrequency")
						.AddFunction("CompMakeupGain")
						.AddFunction("CompMakeupGain")
						.AddFunction("GateDuckMode");
				}
				// The aux details group is created before the branch so that both branches add it.
				// Routing paths differ only in the "AuxDetailsPerAux" argument and the call to
				// MakeBusGainAndPanGroups.
				FunctionGroup auxDetailsGroup = new FunctionGroup(specifier.ToFunctionGroupId("AuxDetailsFunctions"));
				if (PathRegularityConfig.RoutesToAuxes(regularity))
				{
					pathGroup.AddFunctionGroup(auxDetailsGroup, "AuxDetailsPerAux");
					// The gain and pan groups for aux buses are built only for paths that route to
					// auxes, and they are paged by AuxPagingFunction.
					MakeBusGainAndPanGroups(specifier, AssignerRegularity.Aux, AuxPagingFunction);
				}
				else
				{
					pathGroup.AddFunctionGroup(auxDetailsGroup);
				}
				// The details group is filled with one 6-slot blank group per aux control on every
				// path, whether it routes to auxes or not.
				for (int aux = 1; aux <= s_numBusControls[AssignerRegularity.Aux]; aux++)
				{
					auxDetailsGroup.AddFunctionGroup(GetNoFunctionGroup(6));
				}
				FunctionGroup auxSelectGroup = new FunctionGroup(specifier.ToFunctionGroupId("AuxSelectFunctions"));
				pathGroup.AddFunctionGroup(auxSelectGroup);
				// This fills 13 slots: gain, six pan-related controls or blanks, the paging
				// control, two page functions, two max-path-count functions, and one display.
				if (PathRegularityConfig.RoutesToAuxes(regularity))
				{
					auxSelectGroup.AddFunction("SelectAuxGain", AssignerRegularity.Static, 0, 0, AssignerFunctionLocation.OnControl);
					// The six pan-related select functions appear only when crosspoint pan toward
					// aux buses is available; otherwise six blanks keep the paging control at the
					// eighth slot.
					if (PathRegularityConfig.HasCrosspointPanControlToBusRegularity(regularity, AssignerRegularity.Aux))
					{
						auxSelectGroup.AddFunction("SelectAuxPan", AssignerRegularity.Static, 0, 0, AssignerFunctionLocation.OnControl).AddFunction("SelectAuxDivergence", AssignerRegularity.Static, 0, 0, AssignerFunctionLocation.OnControl).AddFunction("SelectAuxWidth", AssignerRegularity.Static, 0, 0, AssignerFunctionLocation.OnControl)
							.AddFunction("SelectAuxFrontRearPan", AssignerRegularity.Static, 0, 0, AssignerFunctionLocation.OnControl)
							.AddFunction("SelectAuxDepth", AssignerRegularity.Static, 0, 0, AssignerFunctionLocation.OnControl)
							.AddFunction("SelectAuxLFEGain", AssignerRegularity.Static, 0, 0, AssignerFunctionLocation.OnControl);
					}
					else
					{
						auxSelectGroup.AddFunction(NoFunctionId).AddFunction(NoFunctionId).AddFunction(NoFunctionId)
							.AddFunction(NoFunctionId)
							.AddFunction(NoFunctionId)
							.AddFunction(NoFunctionId);
					}
					auxSelectGroup.AddFunction("TabletAuxPaging", AssignerRegularity.Static, 0, 0, AssignerFunctionLocation.OnControl);
					// The two page functions, the two max-path-count functions and the display
					// text come in full/dry pairs, matching the "Full Aux Sends" and "Dry Aux
					// Sends" texts.
					auxSelectGroup.AddFunction(m_auxBusPagesFunction.Id).AddFunction(m_dryAuxBusPagesFunction.Id).AddFunction(GroupSharedFunctions.GetMaxPathCountFunctionId(AssignerRegularity.SendAux44To51In))
						.AddFunction(GroupSharedFunctions.GetMaxPathCountFunctionId(AssignerRegularity.DryAux52To59In))
						.AddFunction(CommonFunctionStore.GetDisplayFunctionId("Full Aux Sends", default(LedColourType), "Dry Aux Sends"));
				}
				else
				{
					// Thirteen blanks for paths that do not route to auxes, matching the routed
					// layout slot for slot.
					auxSelectGroup.AddFunction(NoFunctionId).AddFunction(NoFunctionId).AddFunction(NoFunctionId)
						.AddFunction(NoFunctionId)
						.AddFunction(NoFunctionId)
						.AddFunction(NoFunctionId)
						.AddFunction(NoFunctionId)
						.AddFunction(NoFunctionId)
						.AddFunction(NoFunctionId)
						.AddFunction(NoFunctionId)
						.AddFunction(NoFunctionId)
						.AddFunction(NoFunctionId)
						.AddFunction(NoFunctionId);
				}
				FunctionGroup stemDetailsGroup = new FunctionGroup(specifier.ToFunctionGroupId("StemDetailsFunctions"));
				// The stem section follows the aux section exactly, using stem regularities, stem
				// paging and the stem page functions.
				if (PathRegularityConfig.RoutesToStems(regularity))
				{
					pathGroup.AddFunctionGroup(stemDetailsGroup, "StemDetailsPerStem");
					MakeBusGainAndPanGroups(specifier, AssignerRegularity.Stem, StemPagingFunction);
				}
				else
				{
					pathGroup.AddFunctionGroup(stemDetailsGroup);
				}
				for (int stem = 1; stem <= s_numBusControls[AssignerRegularity.Stem]; stem++)
				{
					stemDetailsGroup.AddFunctionGroup(GetNoFunctionGroup(6));
				}
				FunctionGroup stemSelectGroup = new FunctionGroup(specifier.ToFunctionGroupId("StemSelectFunctions"));
				pathGroup.AddFunctionGroup(stemSelectGroup);
				if (PathRegularityConfig.RoutesToStems(regularity))
				{
					stemSelectGroup.AddFunction("SelectStemGain", AssignerRegularity.Static, 0, 0, AssignerFunctionLocation.OnControl);
					if (PathRegularityConfig.HasCrosspointPanControlToBusRegularity(regularity, AssignerRegularity.Stem))
					{
						stemSelectGroup.AddFunction("SelectStemPan", AssignerRegularity.Static, 0, 0, AssignerFunctionLocation.OnControl).AddFunction("SelectStemDivergence", AssignerRegularity.Static, 0, 0, AssignerFunctionLocation.OnControl).AddFunction("SelectStemWidth", AssignerRegularity.Static, 0, 0, AssignerFunctionLocation.OnControl)
							.AddFunction("SelectStemFrontRearPan", AssignerRegularity.Static, 0, 0, AssignerFunctionLocation.OnControl)
							.AddFunction("SelectStemDepth", AssignerRegularity.Static, 0, 0, AssignerFunctionLocation.OnControl)
							.AddFunction("SelectStemLFEGain", AssignerRegularity.Static, 0, 0, AssignerFunctionLocation.OnControl);
					}
					else
					{
						stemSelectGroup.AddFunction(NoFunctionId).AddFunction(NoFunctionId).AddFunction(NoFunctionId)
							.AddFunction(NoFunctionId)
							.AddFunction(NoFunctionId)
							.AddFunction(NoFunctionId);
					}
					stemSelectGroup.AddFunction("TabletStemPaging", AssignerRegularity.Static, 0, 0, AssignerFunctionLocation.OnControl);
					stemSelectGroup.AddFunction(m_stemBusPagesFunction.Id).AddFunction(m_dryStemBusPagesFunction.Id).AddFunction(GroupSharedFunctions.GetMaxPathCountFunctionId(AssignerRegularity.StemSend1_5To20In))
						.AddFunction(GroupSharedFunctions.GetMaxPathCountFunctionId(AssignerRegularity.StemDry1_18To36In))
						.AddFunction(CommonFunctionStore.GetDisplayFunctionId("Full Stem Sends", default(LedColourType), "Dry Stem Sends"));
				}
				else
				{
					stemSelectGroup.AddFunction(NoFunctionId).AddFunction(NoFunctionId).AddFunction(NoFunctionId)
						.AddFunction(NoFunctionId)
						.AddFunction(NoFunctionId)
						.AddFunction(NoFunctionId)
						.AddFunction(NoFunctionId)
						.AddFunction(NoFunctionId)
						.AddFunction(NoFunctionId)
						.AddFunction(NoFunctionId)
						.AddFunction(NoFunctionId)
						.AddFunction(NoFunctionId)
						.AddFunction(NoFunctionId);
				}
				// Adds one details group per entry of m_masterRegularities, with
				// s_numMasterControls[bus] slots each. For example, a bus with 2 controls gives
				// either two paged 3-function groups, when the path routes to that bus, or two
				// 3-slot blank groups.
				for (int masterIndex = 0; masterIndex < m_masterRegularities.Count(); masterIndex++)
				{
					AssignerRegularity busRegularity = m_masterRegularities[masterIndex];
					string busName = busRegularity.ToString();
					int numControls = s_numMasterControls[busRegularity];
					bool routesToBus = PathRegularityConfig.RoutesToBusRegularity(regularity, busRegularity);
					FunctionGroup masterDetailsGroup = new FunctionGroup(specifier.ToFunctionGroupId("AuxDetailsFunctions." + busName));
					pathGroup.AddFunctionGroup(masterDetailsGroup);
					for (int control = 0; control < numControls; control++)
					{
						if (routesToBus)
						{
							// The control index is part of the id, so each control of the same bus
							// gets a distinct group. Each group is paged by the paging function
							// stored for that bus.
							BusPageFunctionGroup busDetailGroup = new BusPageFunctionGroup(specifier.ToFunctionGroupId("BDFunctions." + busRegularity.ToString(), control), m_masterPagingFunctions[busRegularity]);
							masterDetailsGroup.AddFunctionGroup(busDetailGroup);
							busDetailGroup.AddFunction("RouteIn", null, null, -2);
							busDetailGroup.AddFunction("PathLabel", AssignerRegularity.DirectOutputPortStatus, -1, 0);
							busDetailGroup.AddFunction("FormatName", AssignerRegularity.DirectOutputPortStatus, -1, 0);
						}
						else
						{
							masterDetailsGroup.AddFunctionGroup(GetNoFunctionGroup(3));
						}
					}
				}
				// The control-room section is always built for Master and paged by
				// MasterSinglePagingFunction, with a single paged group at index 0.
				AssignerRegularity controlRoomRegularity = AssignerRegularity.Master;
				GraphicsAssignerLib.IPagingFunction pagingFunction = MasterSinglePagingFunction;
				FunctionGroup busDetailsGroup = new FunctionGroup(specifier.ToFunctionGroupId("BusDetails" + controlRoomRegularity));
				pathGroup.AddFunctionGroup(busDetailsGroup);
				if (PathRegularityConfig.RoutesToBusRegularity(regularity, controlRoomRegularity))
				{
					BusPageFunctionGroup busDetailsPagedGroup = new BusPageFunctionGroup(specifier.ToFunctionGroupId("BusDetailsPaged" + controlRoomRegularity, 0), pagingFunction);
					busDetailsGroup.AddFunctionGroup(busDetailsPagedGroup);
					// Adds six functions: the full and dry page functions, the paging functions
					// for Master and its ToDry counterpart, and the max path counts for both.
					// These six match the 6-slot blank used when the path does not route to
					// Master.
					busDetailsPagedGroup.AddFunction(m_masterBusPagesFunction.Id).AddFunction(m_dryMasterBusPagesFunction.Id).AddFunction(m_masterPagingFunctions[controlRoomRegularity]
						.Id)
						.AddFunction(m_masterPagingFunctions[controlRoomRegularity.ToDry()].Id)
						.AddFunction(GroupSharedFunctions.GetMaxPathCountFunctionId(controlRoomRegularity))
						.AddFunction(GroupSharedFunctions.GetMaxPathCountFunctionId(controlRoomRegularity.ToDry()));
				}
				else
				{
					busDetailsGroup.AddFunctionGroup(GetNoFunctionGroup(6));
				}
				// The pan group is PanReset followed by two runs of the same six pan parameters,
				// 13 slots in all, which matches the 13-slot blank.
				if (PathRegularityConfig.HasPan(regularity))
				{
					FunctionGroup panGroup = new FunctionGroup(specifier.ToFunctionGroupId("SsPanFunctions"));
					panGroup.AddFunction("PanReset").AddFunction("PanLeftRight").AddFunction("PanWidth")
						.AddFunction("PanDivergence")
						.AddFunction("PanFrontRear")
						.AddFunction("PanDepth")
						.AddFunction("PanLFEGain")
						.AddFunction("PanLeftRight")
						.AddFunction("PanWidth")
						.AddFunction("PanDivergence")
						.AddFunction("PanFrontRear")
						.AddFunction("PanDepth")
						.AddFunction("PanLFEGain");
					pathGroup.AddFunctionGroup(panGroup);
				}
				else
				{
					pathGroup.AddFunctionGroup(GetNoFunctionGroup(13));
				}
				FunctionGroup vcaDetailsGroup = new FunctionGroup(specifier.ToFunctionGroupId("VCADetailsFunctions"));
				pathGroup.AddFunctionGroup(vcaDetailsGroup);
				// There are NumVcasInVcaMgDisplay per-VCA entries either way: 4-slot blanks, or
				// paged groups whose ids carry the VCA index.
				if (!PathRegularityConfig.ControlledByVcas(regularity))
				{
					for (int vca = 0; vca < NumVcasInVcaMgDisplay; vca++)
					{
						vcaDetailsGroup.AddFunctionGroup(GetNoFunctionGroup(4));
					}
				}
				else
				{
					for (int vca = 0; vca < NumVcasInVcaMgDisplay; vca++)
					{
						BusPageFunctionGroup vcaDetailGroup = new BusPageFunctionGroup(specifier.ToFunctionGroupId("VcaDetailFunction", vca), VcaPagingFunction);
						vcaDetailsGroup.AddFunctionGroup(vcaDetailGroup);
						vcaDetailGroup.AddFunction(NoFunctionId).AddFunction("PathLabel", AssignerRegularity.DirectOutputPortStatus, -1, 0).AddFunction("FaderGrouping", null, null, -1)
							.AddFunction(s_vcaIndexFormatFuncName, AssignerRegularity.Static, 0, -1, AssignerFunctionLocation.OnControl);
					}
				}
				// These three trailing functions are appended on every path after the per-VCA
				// entries, so they follow the VCA slots whether or not VCAs control the path.
				vcaDetailsGroup.AddFunction(m_vcaBusPagesFunction.Id).AddFunction(VcaPagingFunction.Id).AddFunction(m_perVcaNumRegularsFunctionId);
				FunctionGroup mgDetailsGroup = new FunctionGroup(specifier.ToFunctionGroupId("MGDetailsFunctions"));
				pathGroup.AddFunctionGroup(mgDetailsGroup);
				// The mute-group check does not depend on the loop index, so every pass takes the
				// same branch. Each entry takes four slots, like the VCA entries.
				for (int muteGroup = 0; muteGroup < NumMuteGroupsInVcaMgDisplay; muteGroup++)
				{
					if (PathRegularityConfig.ControlledByMuteGroups(specifier.Regularity))
					{
						BusPageFunctionGroup mgDetailGroup = new BusPageFunctionGroup(specifier.ToFunctionGroupId("MGDetailFunction", muteGroup), MuteGroupDetailViewPagingFunction);
						mgDetailsGroup.AddFunctionGroup(mgDetailGroup);
						mgDetailGroup.AddFunction("MuteGroupSelect", AssignerRegularity.DirectOutputPortStatus, -1, 0, AssignerFunctionLocation.OnControl).AddFunction(CommonFunctionStore.GetDisplayFunctionId("MG")).AddFunction("MuteGrouping", null, null, -1)
							.AddFunction(s_mgIndexFormatFuncName, AssignerRegularity.Static, 0, -1, AssignerFunctionLocation.OnControl);
					}
					else
					{
						mgDetailsGroup.AddFunctionGroup(GetNoFunctionGroup(4));
					}
				}
				// A further 4-slot group is appended after the per-mute-group entries, either real
				// or blank. FaderSafe takes two of its slots.
				if (PathRegularityConfig.ControlledByMuteGroups(specifier.Regularity))
				{
					FunctionGroup mgSafeGroup = new FunctionGroup(specifier.ToFunctionGroupId("MGDetailsSafeFunctions"));
					mgDetailsGroup.AddFunctionGroup(mgSafeGroup);
					mgSafeGroup.AddFunction(NoFunctionId).AddFunction("FaderSafe").AddFunction("FaderSafe")
						.AddFunction(CommonFunctionStore.GetDisplayFunctionId("MUTE SAFE"));
				}
				else
				{
					mgDetailsGroup.AddFunctionGroup(GetNoFunctionGroup(4));
				}
				// The combined delay and all-pass group holds 4 delay slots followed by 6 all-pass
				// slots. Each half is blanked on its own, so the all-pass controls always start at
				// the fifth slot.
				FunctionGroup delayAllPassGroup = new FunctionGroup(specifier.ToFunctionGroupId("DelayAllPass"));
				pathGroup.AddFunctionGroup(delayAllPassGroup);
				if (PathRegularityConfig.HasDelay(regularity))
				{
					delayAllPassGroup.AddFunction("Delay").AddFunction("Delay").AddFunction("DelayDec")
						.AddFunction("DelayInc");
				}
				else
				{
					for (int i = 1; i <= 4; i++)
					{
						delayAllPassGroup.AddFunction(NoFunctionId);
					}
				}
				if (PathRegularityConfig.HasAllPass(regularity))
				{
					delayAllPassGroup.AddFunction("AllPassFreq", null, null, 1).AddFunction("AllPassFreq", null, null, 1).AddFunction("AllPassQ", null, null, 1)
						.AddFunction("AllPassQ", null, null, 1)
						.AddFunction("AllPassTypeSecondOrder", null, null, 1)
						.AddFunction("AllPassPolarity");
				}
				else
				{
					for (int i = 1; i <= 6; i++)
					{
						delayAllPassGroup.AddFunction(NoFunctionId);
					}
				}
				// Time and distance get separate 2-slot groups, both gated on HasDelay. Each pairs
				// its mode function with Delay.
				if (PathRegularityConfig.HasDelay(regularity))
				{
					FunctionGroup delayTimeGroup = new FunctionGroup(specifier.ToFunctionGroupId("DelayTimeFunctions"));
					pathGroup.AddFunctionGroup(delayTimeGroup);
					delayTimeGroup.AddFunction("DelayModeTime").AddFunction("Delay");
				}
				else
				{
					pathGroup.AddFunctionGroup(GetNoFunctionGroup(2));
				}
				if (PathRegularityConfig.HasDelay(regularity))
				{
					FunctionGroup delayDistanceGroup = new FunctionGroup(specifier.ToFunctionGroupId("DelayDistanceFunctions"));
					pathGroup.AddFunctionGroup(delayDistanceGroup);
					delayDistanceGroup.AddFunction("DelayModeDistance").AddFunction("Delay");
				}
				else
				{
					pathGroup.AddFunctionGroup(GetNoFunctionGroup(2));
				}
				// The all-pass page has 8 slots, including a fixed blank third slot and repeated
				// Freq and Q entries, which matches the 8-slot blank.
				if (PathRegularityConfig.HasAllPass(regularity))
				{
					FunctionGroup allPassGroup = new FunctionGroup(specifier.ToFunctionGroupId("AllPassFunctions"));
					pathGroup.AddFunctionGroup(allPassGroup);
					allPassGroup.AddFunction("AllPassIn").AddFunction("AllPassGraph", null, null, 1)
						.AddFunction(NoFunctionId)
						.AddFunction("AllPassFreq", null, null, 1)
						.AddFunction("AllPassQ", null, null, 1)
						.AddFunction("AllPassFreq", null, null, 1)
						.AddFunction("AllPassQ", null, null, 1)
						.AddFunction("AllPassTypeSecondOrder", null, null, 1);
				}
				else
				{
					pathGroup.AddFunctionGroup(GetNoFunctionGroup(8));
				}
				// The A/B input group always contains two 2-slot source groups, real or blank.
				FunctionGroup inputSourceGroup = new FunctionGroup(specifier.ToFunctionGroupId("ChannelInputDetailsFunctions.AB"));
				pathGroup.AddFunctionGroup(inputSourceGroup);
				if (PathRegularityConfig.HasStandardInput(regularity))
				{
					parts = new string[2]
					{
						"A",
						"B"
					};
					foreach (string source in parts)
					{
						FunctionGroup sourceGroup = new FunctionGroup(specifier.ToFunctionGroupId("ChannelInputDetailsFunctions.Source" + source + "In"));
						inputSourceGroup.AddFunctionGroup(sourceGroup);
						sourceGroup.AddFunction("Source" + source + "In");
						// Pre-trim solo for a source needs both solo and a single trim; otherwise
						// its second slot is blank.
						if (PathRegularityConfig.HasSolo(regularity) && PathRegularityConfig.HasSingleTrim(regularity))
						{
							sourceGroup.AddFunction("MomentaryPreTrimSolo " + source);
						}
						else
						{
							sourceGroup.AddFunction(NoFunctionId);
						}
					}
				}
				else
				{
					inputSourceGroup.AddFunctionGroup(GetNoFunctionGroup(2));
					inputSourceGroup.AddFunctionGroup(GetNoFunctionGroup(2));
				}
				FunctionGroup digitalInputGroup = new FunctionGroup(specifier.ToFunctionGroupId("ChannelInputDetailsFunctions.Digital"));
				pathGroup.AddFunctionGroup(digitalInputGroup);
				// The digital input group holds 10 slots: trim twice, pre-trim solo or blank,
				// polarity or blank, then four mono modes and two Balance entries, or six blanks.
				if (PathRegularityConfig.HasSingleTrim(regularity))
				{
					digitalInputGroup.AddFunction("Trim").AddFunction("Trim");
					if (PathRegularityConfig.HasSolo(regularity))
					{
						digitalInputGroup.AddFunction("MomentaryPreTrimSolo");
					}
					else
					{
						digitalInputGroup.AddFunction(NoFunctionId);
					}
				}
				else
				{
					digitalInputGroup.AddFunction(NoFunctionId).AddFunction(NoFunctionId).AddFunction(NoFunctionId);
				}
				if (PathRegularityConfig.HasSinglePolarityInvert(regularity))
				{
					digitalInputGroup.AddFunction("InputPolarity");
				}
				else
				{
					digitalInputGroup.AddFunction(NoFunctionId);
				}
				if (PathRegularityConfig.HasStereoInputFunctions(regularity))
				{
					digitalInputGroup.AddFunction("MonoModeLeft").AddFunction("MonoModeRight").AddFunction("MonoModeLeftAndRight")
						.AddFunction("MonoModeLeftRightReverse")
						.AddFunction("Balance")
						.AddFunction("Balance");
				}
				else
				{
					digitalInputGroup.AddFunction(NoFunctionId).AddFunction(NoFunctionId).AddFunction(NoFunctionId)
						.AddFunction(NoFunctionId)
						.AddFunction(NoFunctionId)
						.AddFunction(NoFunctionId);
				}
				// The per-source input controls fill 11 slots, which matches the 11-slot blank.
				if (PathRegularityConfig.HasStandardInput(regularity))
				{
					FunctionGroup perSourceGroup = new FunctionGroup(specifier.ToFunctionGroupId("ChannelInputDetails.PerSource"));
					pathGroup.AddFunctionGroup(perSourceGroup);
					perSourceGroup.AddFunction("ActiveGain").AddFunction("ActiveGain").AddFunction("ActivePad")
						.AddFunction("PhantomPower")
						.AddFunction("GainShare")
						.AddFunction("Attention")
						.AddFunction("ClearAllAttentionLeds")
						.AddFunction("Family")
						.AddFunction("GainAudition")
						.AddFunction("ActiveHighGainSensitivity")
						.AddFunction("ActiveHpfLimiterFudgeToGetItWorking");
				}
				else
				{
					pathGroup.AddFunctionGroup(GetNoFunctionGroup(11));
				}
				// The last group is the per-band reset group: filter 1, EQ bands 1 to 4, then
				// filter 2, six slots, or a 6-slot blank for paths without EQ.
				if (!PathRegularityConfig.HasEQ(regularity))
				{
					pathGroup.AddFunctionGroup(GetNoFunctionGroup(6));
				}
				else
				{
					FunctionGroup eqBandResetGroup = new FunctionGroup(specifier.ToFunctionGroupId("EQBandResetFunctions"));
					pathGroup.AddFunctionGroup(eqBandResetGroup);
					eqBandResetGroup.AddFunction("FilterSectionReset", null, null, 1).AddFunction("EQSectionReset", null, null, 1).AddFunction("EQSectionReset", null, null, 2)
						.AddFunction("EQSectionReset", null, null, 3)
						.AddFunction("EQSectionReset", null, null, 4)
						.AddFunction("FilterSectionReset", null, null, 2);
				}
			}
		}
	}
}
