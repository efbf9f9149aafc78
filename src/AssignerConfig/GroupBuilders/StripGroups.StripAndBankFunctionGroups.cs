/*
 * Declares the function groups and one control group that the assigner uses for channel strips and
 * bank buttons. For each specifier derived from every path regularity, the fader-control and
 * bank-button builders make a general group with identifier index 0. They also make one variant
 * per mix bus regularity and per regular number, indexed 1 to that regularity's Max(). Each slot
 * is filled either with a real function or with NoFunctionId, so every variant of a group has the
 * same number of slots in the same order. The builders only share the read-only fields
 * m_mixRegularities and m_instancePrefix, so their relative call order does not matter here.
 */
using System;
using System.Linq;
using PRIRORA.AssignerGroups;
using PRIRORA.NetworkTypes;
using PRIRORA.UIConfig;
using PRIRORA.GraphicsAssignerLib.Functions;
using PRIRORA.Utils;

namespace PRIRORA.LiveTabletBridge.AssignerConfig.GroupBuilders
{
	internal partial class StripGroups : GroupBuilder
	{
		#region Control Groups

	    /// <summary>
        /// Build the control groups containing the knobs and buttons that assign instanced functions.
	    /// </summary>
	    private void BuildControlsWithInstancedFunctions()
	    {
	        // The control group name and both control names carry m_instancePrefix, so each
	        // instance gets its own Previous/Next channel controls rather than sharing one set;
	        // the group is fixed at index 0 and the Middle location.
	        ControlGroup patchGroup = new ControlGroup(GetControlGroupId(m_instancePrefix + PathProcessingInstancedControlGroupName, 0), AssignerControlLocation.Middle);
            patchGroup.AddControl(m_instancePrefix + "PrevChan");
            patchGroup.AddControl(m_instancePrefix + "NextChan");
        }

		#endregion

		#region Function Groups

        /// <summary>
        /// Build the function groups which provide functions for strips/paths in a single bank.
        /// </summary>
		private void BuildStripFunctionGroups()
		{
		    // Every path regularity's specifiers are flattened into one sequence;
		    // BuildBankButtonFunctionGroups makes the same call with identical arguments, so both
		    // builders walk the same specifiers.
		    var functionGroupSpecifiers = UIConfig.PathRegularityConfig.AllPathRegularities.SelectMany(curRegularity => GetFunctionGroupSpecifiers(curRegularity, null, null, 0, null));

            foreach (var curFunctionGroupSpecifier in functionGroupSpecifiers)
            {
                var curRegularity = curFunctionGroupSpecifier.Regularity;
                var curRegular = curFunctionGroupSpecifier.Regular;

                // Get display functions for footer buttons
                // These can be used to show the path name and slider value respectively on the footer buttons
                FunctionId pathNameDisplayFunction = CommonFunctionStore.GetDisplayFunctionId(curRegularity.IsSlaveRegularity() ? curRegularity.GetMasterRegularity().Label() : curRegularity.Label());
                // The path-name display just above uses the master regularity's label for slave
                // regularities, so a slave strip shows its master's name. This one formats the
                // specifier's own regular with "{0:000}", which as a .NET composite format pads to
                // three digits, e.g. 7 becomes 007.
                FunctionId sliderValueDisplayFunction = CommonTempestFunctionStore.GetRegularFormatDisplayFunction(curRegularity, curRegular, "{0:000}");

                // Regular numbers start at 1 and include Max(), so a bus regularity whose Max() is
                // 4 yields four variants per specifier; the general group below takes index 0, so
                // the indices never collide.
                for (int curRegularityIt = 0; curRegularityIt < m_mixRegularities.Count(); curRegularityIt++)
                {
                    for (int curRegularIt = 1; curRegularIt <= m_mixRegularities[curRegularityIt].Max(); curRegularIt++)
                    {
                        // Function group with hard coded knob/button assignments for the fader control area
                        // so they are fixed across instances of path mode.
                        // This is a less flexible version of the "PathFunctions" group
                        // However this more basic set of functions is more reliable (for older devices or things like Tablet Bridge)
                        var functionGroup = new FunctionGroup(new FunctionGroupId("FaderControlFunctions" + m_mixRegularities[curRegularityIt], curFunctionGroupSpecifier.Regularity, curFunctionGroupSpecifier.Regular, curRegularIt));

                        // The per-bus variant's ten slots in order: label, bus send gain, colour
                        // LED, meter, name display, value display, mute, solo, route-in, short
                        // format name. The general fader group below keeps the same order, with
                        // fader gain in slot two and an empty slot nine.
                        functionGroup.AddFunction("PathLabel", null, null, 0, AssignerFunctionLocation.Centre);

                        // When the path routes to this bus, the slot that holds fader gain in the
                        // general group holds the bus's send gain instead; the function name is
                        // the bus regularity's string form followed by "RouteGain". Otherwise
                        // NoFunctionId keeps the later slots in place.
                        if (UIConfig.PathRegularityConfig.RoutesToBusRegularity(curFunctionGroupSpecifier.Regularity, m_mixRegularities[curRegularityIt]))
                        {
                            functionGroup.AddFunction(m_mixRegularities[curRegularityIt] + "RouteGain", null, null, null, AssignerFunctionLocation.Centre);
                        }
                        else
                        {
                            functionGroup.AddFunction(NoFunctionId);
                        }

                        functionGroup.AddFunction("PathColourLed", null, null, 0, AssignerFunctionLocation.Centre);

                        // Here the meter depends on whether the path routes to the bus, not on
                        // HasMeter as in the general group, so a path with a meter that does not
                        // feed this bus shows no meter in this variant.
                        if (UIConfig.PathRegularityConfig.RoutesToBusRegularity(curFunctionGroupSpecifier.Regularity, m_mixRegularities[curRegularityIt]))
                        {
                            functionGroup.AddFunction("Meter", null, null, 0, AssignerFunctionLocation.Centre);
                        }
                        else
                        {
                            functionGroup.AddFunction(NoFunctionId);
                        }

                        functionGroup.AddFunction(pathNameDisplayFunction);
                        functionGroup.AddFunction(sliderValueDisplayFunction);
                        functionGroup.AddFunction("FaderMute", null, null, 0, AssignerFunctionLocation.Centre);

                        // Solo exists only for regularities that HasSolo allows; the placeholder
                        // otherwise keeps route-in and format name in slots nine and ten.
                        if (UIConfig.PathRegularityConfig.HasSolo(curFunctionGroupSpecifier.Regularity))
                        {
                            functionGroup.AddFunction("Momentary.Solo", null, null, 0, AssignerFunctionLocation.CentreBottom);
                        }
                        else
                        {
                            functionGroup.AddFunction(NoFunctionId);
                        }

                        // Add "route in" button if we're a path
                        if (UIConfig.PathRegularityConfig.RoutesToBusRegularity(curFunctionGroupSpecifier.Regularity, m_mixRegularities[curRegularityIt]))
                        {
                            // Route-in sits in slot nine, the slot the general fader group always
                            // leaves as NoFunctionId.
                            functionGroup.AddFunction(m_mixRegularities[curRegularityIt] + "RouteIn", null, null, null, AssignerFunctionLocation.Centre);
                        }
                        else
                        {
                            functionGroup.AddFunction(NoFunctionId);
                        }

                        // The short format name is offered only for formatted paths that are not
                        // slaves; both other cases fill the tenth slot with NoFunctionId.
                        if (UIConfig.PathRegularityConfig.IsFormattedPath(curFunctionGroupSpecifier.Regularity))
                        {
                            if (!curFunctionGroupSpecifier.Regularity.IsSlaveRegularity())
                            {
                                functionGroup.AddFunction("FormatShortName", null, null, 0, AssignerFunctionLocation.Centre);
                            }
                            else
                            {
                                functionGroup.AddFunction(NoFunctionId);
                            }
                        }
                        else
                        {
                            functionGroup.AddFunction(NoFunctionId);
                        }
                    }
                }

                // Function group to show the fader control
                var fadersFunctionGroup = new FunctionGroup(new FunctionGroupId("FaderControlFunctions", curFunctionGroupSpecifier.Regularity, curFunctionGroupSpecifier.Regular, 0));
                // General group for this specifier, index 0, used regardless of bus; the same
                // display functions computed above are shared by it and by every per-bus variant.
                fadersFunctionGroup.AddFunction("PathLabel", null, null, 0, AssignerFunctionLocation.Centre);
                fadersFunctionGroup.AddFunction("FaderGain", null, null, 0, AssignerFunctionLocation.Centre);
                fadersFunctionGroup.AddFunction("PathColourLed", null, null, 0, AssignerFunctionLocation.Centre);
                if (UIConfig.PathRegularityConfig.HasMeter(curRegularity))
                {
                    fadersFunctionGroup.AddFunction("Meter", null, null, 0, AssignerFunctionLocation.Centre);
                }
                else
                {
                    fadersFunctionGroup.AddFunction(NoFunctionId);
                }
                fadersFunctionGroup.AddFunction(pathNameDisplayFunction);
                fadersFunctionGroup.AddFunction(sliderValueDisplayFunction);
                fadersFunctionGroup.AddFunction("FaderMute", null, null, 0, AssignerFunctionLocation.Centre);
                if (UIConfig.PathRegularityConfig.HasSolo(curRegularity))
                {
                    fadersFunctionGroup.AddFunction("Momentary.Solo", null, null, null, AssignerFunctionLocation.CentreBottom);
                }
                else
                {
                    fadersFunctionGroup.AddFunction(NoFunctionId);
                }
                // Unconditional placeholder matching the route-in slot of the per-bus variants, so
                // slot ten lines up across both kinds of group.
                fadersFunctionGroup.AddFunction(NoFunctionId);
                if (UIConfig.PathRegularityConfig.IsFormattedPath(curRegularity))
                {
                    if (!curRegularity.IsSlaveRegularity())
                    {
                        fadersFunctionGroup.AddFunction("FormatShortName", null, null, 0, AssignerFunctionLocation.Centre);
                    }
                    else
                    {
                        fadersFunctionGroup.AddFunction(NoFunctionId);
                    }
                }
                else
                {
                    fadersFunctionGroup.AddFunction(NoFunctionId);
                }
            }
		}

        /// <summary>
        /// Builds one four-slot group per mix bus regularity and regular number: label, colour LED,
        /// name display and value display. Unlike the strip groups, these are keyed by the bus
        /// itself, not by a path specifier.
        /// </summary>
        private void BuildAuxFunctionGroups()
        {
            for (int curRegularityIt = 0; curRegularityIt < m_mixRegularities.Count(); curRegularityIt++)
            {
                AssignerRegularity curRegularity = m_mixRegularities[curRegularityIt];
                // A slave bus takes its master's label for the name display, matching how strip
                // groups label slave paths.
                AssignerRegularity pathRegularity = curRegularity.IsSlaveRegularity() ? curRegularity.GetMasterRegularity() : curRegularity;
                
                for (int curRegularIt = 1; curRegularIt <= m_mixRegularities[curRegularityIt].Max(); curRegularIt++)
                {
                    // Get display functions for footer buttons
                    // These can be used to show the path name and slider value respectively on the footer buttons
                    FunctionId pathNameDisplayFunction = CommonFunctionStore.GetDisplayFunctionId(pathRegularity.Label());
                    // The value display is tied to this bus regular (curRegularIt), not to a path
                    // specifier's regular, using the same three-digit format.
                    FunctionId sliderValueDisplayFunction = CommonTempestFunctionStore.GetRegularFormatDisplayFunction(curRegularity, curRegularIt, "{0:000}");

                    // The bus regularity and regular number go in the second and third identifier
                    // fields and the fourth is 0, whereas the strip groups put the bus regular
                    // number in the fourth field.
                    var auxFunctionGroup = new FunctionGroup(new FunctionGroupId("AuxFunctions" + m_mixRegularities[curRegularityIt], m_mixRegularities[curRegularityIt], curRegularIt, 0));

                    auxFunctionGroup.AddFunction("PathLabel", null, null, null, AssignerFunctionLocation.Centre);

                    auxFunctionGroup.AddFunction("PathColourLed", null, null, null, AssignerFunctionLocation.Centre);

                    auxFunctionGroup.AddFunction(pathNameDisplayFunction);

                    auxFunctionGroup.AddFunction(sliderValueDisplayFunction);
                }
            }
        }
        
        /// <summary>
        /// Builds two-slot bank button groups that mirror the fader-control layout: for each
        /// specifier, a general group (fader gain, meter) plus one variant per bus regularity and
        /// regular number (send gain, meter).
        /// </summary>
        private void BuildBankButtonFunctionGroups()
        {
            var functionGroupSpecifiers = UIConfig.PathRegularityConfig.AllPathRegularities.SelectMany(curRegularity => GetFunctionGroupSpecifiers(curRegularity, null, null, 0, null));

            foreach (var curFunctionGroupSpecifier in functionGroupSpecifiers)
            {
                for (int curRegularityIt = 0; curRegularityIt < m_mixRegularities.Count(); curRegularityIt++)
                {
                    for (int curRegularIt = 1; curRegularIt <= m_mixRegularities[curRegularityIt].Max(); curRegularIt++)
                    {
                        // The variant's identifier matches the fader-control variants except for
                        // its name, so the two kinds of group pair up by regularity, regular and
                        // bus index.
                        var functionGroup = new FunctionGroup(new FunctionGroupId("BankButtonFunctions" + m_mixRegularities[curRegularityIt], curFunctionGroupSpecifier.Regularity, curFunctionGroupSpecifier.Regular, curRegularIt));

                        // Both slots depend on whether the path routes to this bus; a non-routed
                        // path yields a group of two NoFunctionId entries rather than no group at
                        // all.
                        if (UIConfig.PathRegularityConfig.RoutesToBusRegularity(curFunctionGroupSpecifier.Regularity, m_mixRegularities[curRegularityIt]))
                        {
                            functionGroup.AddFunction(m_mixRegularities[curRegularityIt] + "RouteGain", null, null, null, AssignerFunctionLocation.Centre);
                        }
                        else
                        {
                            functionGroup.AddFunction(NoFunctionId);
                        }

                        if (UIConfig.PathRegularityConfig.RoutesToBusRegularity(curFunctionGroupSpecifier.Regularity, m_mixRegularities[curRegularityIt]))
                        {
                            functionGroup.AddFunction("Meter", null, null, 0, AssignerFunctionLocation.Centre);
                        }
                        else
                        {
                            functionGroup.AddFunction(NoFunctionId);
                        }
                    }
                }

                // The general bank button group uses index 0; its meter follows HasMeter, as in
                // the general fader group, and fader gain takes the first slot where the variants
                // put send gain.
                var bankButtonFunctionGroup = new FunctionGroup(new FunctionGroupId("BankButtonFunctions", curFunctionGroupSpecifier.Regularity, curFunctionGroupSpecifier.Regular, 0));

                bankButtonFunctionGroup.AddFunction("FaderGain", null, null, 0, AssignerFunctionLocation.Centre);

                if (UIConfig.PathRegularityConfig.HasMeter(curFunctionGroupSpecifier.Regularity))
                {
                    bankButtonFunctionGroup.AddFunction("Meter", null, null, 0, AssignerFunctionLocation.Centre);
                }
                else
                {
                    bankButtonFunctionGroup.AddFunction(NoFunctionId);
                }
            }
        }

		#endregion
	}
}
