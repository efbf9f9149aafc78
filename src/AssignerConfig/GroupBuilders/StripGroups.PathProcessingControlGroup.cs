/*
 * Builds one screen instance's tree of path-processing control groups: a root group, and under it
 * child groups for the inserts, path fader, bypass buttons, full EQ, dynamics, bus and master
 * details, pan, VCA and mute-group details, delay and all-pass, channel input and EQ band reset.
 * Every group gets its id from GetControlGroupId and is created with
 * AssignerControlLocation.ScreenInstance, and every control or group name begins with
 * m_instancePrefix. The method only reads the shared state of the partial class: the prefix, the
 * regularity collections, the static name and count tables, and the band, VCA and mute-group count
 * constants. Repeated items are told apart in one of three ways: by a number written into the
 * name, by an index passed as AddControl's fourth argument, or by a number passed as
 * GetControlGroupId's second argument.
 */
using PRIRORA.AssignerGroups;
using PRIRORA.NetworkTypes;
using System;
using System.Linq;

namespace PRIRORA.LiveTabletBridge.AssignerConfig.GroupBuilders
{
    partial class StripGroups : GroupBuilder
    {
        /// <summary>
        /// Creates the root group, then nests every other group under it, either directly or one or
        /// two levels down. Nothing here assigns to a field. The counts that decide how many band,
        /// bus, master, VCA and mute-group subgroups are made all come from members of the partial
        /// class.
        /// </summary>
        void BuildPathProcessingControlGroup()
        {
            // Root of the tree. Its id key is the instance prefix followed by
            // PathProcessingControlGroupName, so prefix P gives "P" plus that name.
            ControlGroup pathProcessingControlGroup = new ControlGroup(GetControlGroupId(m_instancePrefix + PathProcessingControlGroupName), AssignerControlLocation.ScreenInstance);

            // These six controls sit directly on the root rather than in a child group. Each name
            // is the instance prefix plus a fixed word, so prefix P gives "PTabletLock".
            pathProcessingControlGroup.AddControl(m_instancePrefix + "TabletLock");
            pathProcessingControlGroup.AddControl(m_instancePrefix + "SelectedChannelType");
            pathProcessingControlGroup.AddControl(m_instancePrefix + "SelectedChannelDisplay");
            pathProcessingControlGroup.AddControl(m_instancePrefix + "ChannelName");
            pathProcessingControlGroup.AddControl(m_instancePrefix + "Format");
            pathProcessingControlGroup.AddControl(m_instancePrefix + "PathColour");

            // Insert A is two levels deep. The InsertA group holds only the InsertAPage group, and
            // that page group holds the selected-FX and slot controls.
            ControlGroup insertAControlGroup = new ControlGroup(GetControlGroupId(m_instancePrefix + "InsertA"),
                                                              AssignerControlLocation.ScreenInstance);
            // The child is attached here, before its page group and controls exist. They are then
            // added to the same insertAControlGroup variable.
            pathProcessingControlGroup.AddControlGroup(insertAControlGroup);

            ControlGroup insertAPageControlGroup = new ControlGroup(GetControlGroupId(m_instancePrefix + "InsertAPage"),
                                                              AssignerControlLocation.ScreenInstance);
            insertAControlGroup.AddControlGroup(insertAPageControlGroup);
            
            // The dot in "InsertA.SelectedFX" is just part of the control name string; nothing
            // here splits it. The slot control on the next line has no dot.
            insertAPageControlGroup.AddControl(m_instancePrefix + "InsertA.SelectedFX");
            insertAPageControlGroup.AddControl(m_instancePrefix + "InsertASlot");

            // Insert B repeats the Insert A structure name for name, with B in place of A,
            // including the dotted and undotted control names.
            ControlGroup insertBControlGroup = new ControlGroup(GetControlGroupId(m_instancePrefix + "InsertB"),
                                                              AssignerControlLocation.ScreenInstance);
            pathProcessingControlGroup.AddControlGroup(insertBControlGroup);

            ControlGroup insertBPageControlGroup = new ControlGroup(GetControlGroupId(m_instancePrefix + "InsertBPage"),
                                                              AssignerControlLocation.ScreenInstance);
            insertBControlGroup.AddControlGroup(insertBPageControlGroup);
            
            insertBPageControlGroup.AddControl(m_instancePrefix + "InsertB.SelectedFX");
            insertBPageControlGroup.AddControl(m_instancePrefix + "InsertBSlot");

            // Path Fader
            ControlGroup pathFaderControlGroup = new ControlGroup(GetControlGroupId(m_instancePrefix + "PathFader"),
                                                              AssignerControlLocation.ScreenInstance);
            // The path fader group is a direct child of the root. Its controls are added after it
            // is attached.
            pathProcessingControlGroup.AddControlGroup(pathFaderControlGroup);

            // Path fader controls carry a "PathFader." part in their names. That keeps them
            // separate from the root-level "PathColour" and "Format" controls above, which end
            // with the same words.
            pathFaderControlGroup.AddControl(m_instancePrefix + "PathFader.PathName");
            pathFaderControlGroup.AddControl(m_instancePrefix + "PathFader.Gain");
            pathFaderControlGroup.AddControl(m_instancePrefix + "PathFader.PathColour");
            pathFaderControlGroup.AddControl(m_instancePrefix + "PathFader.Meter");
            pathFaderControlGroup.AddControl(m_instancePrefix + "PathFader.ChannelType");
            pathFaderControlGroup.AddControl(m_instancePrefix + "PathFader.ChannelNo");
            pathFaderControlGroup.AddControl(m_instancePrefix + "PathFader.Mute");
            pathFaderControlGroup.AddControl(m_instancePrefix + "PathFader.Solo");
            pathFaderControlGroup.AddControl(m_instancePrefix + "PathFader.In");
            pathFaderControlGroup.AddControl(m_instancePrefix + "PathFader.Format");

            // BypassEQ
            ControlGroup bypassEQControlGroup = new ControlGroup(GetControlGroupId(m_instancePrefix + "BypassEQ"),
                                                              AssignerControlLocation.ScreenInstance);
            // From here to BypassInsertB, each bypass group holds exactly one control. For the six
            // processing bypasses that control is named "<group name>.PressButton", e.g.
            // "PBypassEQ.PressButton".
            pathProcessingControlGroup.AddControlGroup(bypassEQControlGroup);

            bypassEQControlGroup.AddControl(m_instancePrefix + "BypassEQ.PressButton");

            // BypassFilter
            ControlGroup bypassFilterControlGroup = new ControlGroup(GetControlGroupId(m_instancePrefix + "BypassFilter"),
                                                              AssignerControlLocation.ScreenInstance);
            pathProcessingControlGroup.AddControlGroup(bypassFilterControlGroup);

            bypassFilterControlGroup.AddControl(m_instancePrefix + "BypassFilter.PressButton");

            // BypassComp
            ControlGroup bypassCompControlGroup = new ControlGroup(GetControlGroupId(m_instancePrefix + "BypassComp"),
                                                              AssignerControlLocation.ScreenInstance);
            pathProcessingControlGroup.AddControlGroup(bypassCompControlGroup);

            bypassCompControlGroup.AddControl(m_instancePrefix + "BypassComp.PressButton");

            // BypassGate
            ControlGroup bypassGateControlGroup = new ControlGroup(GetControlGroupId(m_instancePrefix + "BypassGate"),
                                                              AssignerControlLocation.ScreenInstance);
            pathProcessingControlGroup.AddControlGroup(bypassGateControlGroup);

            bypassGateControlGroup.AddControl(m_instancePrefix + "BypassGate.PressButton");

            // BypassDelay
            ControlGroup bypassDelayControlGroup = new ControlGroup(GetControlGroupId(m_instancePrefix + "BypassDelay"),
                                                              AssignerControlLocation.ScreenInstance);
            pathProcessingControlGroup.AddControlGroup(bypassDelayControlGroup);

            bypassDelayControlGroup.AddControl(m_instancePrefix + "BypassDelay.PressButton");

            // BypassAllPass
            ControlGroup bypassAllPassControlGroup = new ControlGroup(GetControlGroupId(m_instancePrefix + "BypassAllPass"),
                                                              AssignerControlLocation.ScreenInstance);
            pathProcessingControlGroup.AddControlGroup(bypassAllPassControlGroup);

            bypassAllPassControlGroup.AddControl(m_instancePrefix + "BypassAllPass.PressButton");

            // BypassInsertA
            ControlGroup bypassInsertAControlGroup = new ControlGroup(GetControlGroupId(m_instancePrefix + "BypassInsertA"),
                                                              AssignerControlLocation.ScreenInstance);
            pathProcessingControlGroup.AddControlGroup(bypassInsertAControlGroup);

            // The insert bypass groups break that pattern. This group is named BypassInsertA, but
            // its only control is "InsertAInButton", with no dotted suffix and no PressButton.
            bypassInsertAControlGroup.AddControl(m_instancePrefix + "InsertAInButton");

            // BypassInsertB
            ControlGroup bypassInsertBControlGroup = new ControlGroup(GetControlGroupId(m_instancePrefix + "BypassInsertB"),
                                                              AssignerControlLocation.ScreenInstance);
            pathProcessingControlGroup.AddControlGroup(bypassInsertBControlGroup);

            bypassInsertBControlGroup.AddControl(m_instancePrefix + "InsertBInButton");

            // SsFullEQ
            // Eq , Filters 
            string[] filterSuffixes = { "EQ", "Filters" };
            {
                // With prefix P this gives "PSsFullEQ". The next line adds a dot, so every EQ
                // control below is named "PSsFullEQ.<part>".
                string controlGroupName = m_instancePrefix + "SsFullEQ";
                string controlNamePrefix = controlGroupName + ".";

                // The EQ group is filled completely, including its label and picker subgroups, and
                // only then attached to the root at the end of this block.
                ControlGroup ssFullEqControlGroup = new ControlGroup(GetControlGroupId(controlGroupName), AssignerControlLocation.ScreenInstance);

                // Select turns each entry of filterSuffixes into a full prefixed name before the
                // loop appends "In". So "EQ" becomes "PSsFullEQ.EQIn" and "Filters" becomes
                // "PSsFullEQ.FiltersIn". Despite its name, the loop variable holds the whole
                // control name.
                foreach (var suffix in filterSuffixes.Select(e => controlNamePrefix + e))
                {
                    ssFullEqControlGroup.AddControl(suffix + "In");
                }

                // The two filter names handled by the loop further down, separately from the
                // numbered bands.
                string[] filterUIElements = { "HPF", "LPF" };
                // Bands run from 1 to NumNormalEqBands inclusive. If that count is zero or less,
                // no band controls are added and the loop just falls through.
                for (int index = 1; index <= NumNormalEqBands; index++)
                {
                    // Only the graph control carries the band number in its name, e.g.
                    // "PSsFullEQ.Band2Graph" for band 2. The frequency, gain, Q and reset controls
                    // use one shared name per kind and pass the band number as AddControl's fourth
                    // argument, with null for the second and third. The calls are chained on each
                    // AddControl's return value.
                    ssFullEqControlGroup.AddControl(controlNamePrefix + "Band" + index.ToString() + "Graph")
                        .AddControl(controlNamePrefix + "BandFrequency", null, null, index)
                        .AddControl(controlNamePrefix + "BandGain", null, null, index)
                        .AddControl(controlNamePrefix + "BandQ", null, null, index)
                        .AddControl(controlNamePrefix + "BandReset", null, null, index);
                }

                // For "HPF" this loop adds "PSsFullEQ.HPFGraph", "PSsFullEQ.HPFFrequency",
                // "PSsFullEQ.HPFReset" and "PSsFullEQ.Labels.HPFFrequency". Unlike the bands, the
                // filters use full names with no index argument.
                foreach (var suffix in filterUIElements.Select(e => controlNamePrefix + e))
                {
                    // For the label name, Replace strips controlNamePrefix back off the loop value
                    // to recover "HPF" or "LPF", then "Labels." is placed between the prefix and
                    // that word. Replace removes every occurrence, so this gives the bare filter
                    // word only while the prefix text appears once, at the start.
                    ssFullEqControlGroup.AddControl(suffix + "Graph")
                        .AddControl(suffix + "Frequency")
                        .AddControl(suffix + "Reset")
                        .AddControl(controlNamePrefix + "Labels." + suffix.Replace(controlNamePrefix, "") + "Frequency");
                }

                // A second pass over the same band range adds one labels subgroup per band. Here
                // the band number is written into the id key itself ("PSsFullEQLabels3" for band
                // 3), not passed as a second argument to GetControlGroupId.
                for (int index = 1; index <= NumNormalEqBands; index++)
                {
                    ControlGroup ssfullEQLabelsControlGroup = new ControlGroup(GetControlGroupId(m_instancePrefix + "SsFullEQLabels" + index.ToString()),
                                               AssignerControlLocation.ScreenInstance);

                    // The label control names are the same for every band and differ only in the
                    // index argument, matching the band controls added above.
                    ssfullEQLabelsControlGroup.AddControl(controlNamePrefix + "Labels.Frequency", null, null, index)
                        .AddControl(controlNamePrefix + "Labels.Gain", null, null, index)
                        .AddControl(controlNamePrefix + "Labels.Q", null, null, index);

                    // Each labels group becomes a child of the EQ group, not of the root, so the
                    // labels sit one level below the EQ controls.
                    ssFullEqControlGroup.AddControlGroup(ssfullEQLabelsControlGroup);
                }

                // Filter Type Picker
                ControlGroup ssFullEqFilterTypeControlGroup = new ControlGroup(GetControlGroupId(m_instancePrefix + "SsFullEqFilterTypePicker"), AssignerControlLocation.ScreenInstance);

                // Labels
                for (int index = 1; index <= NumNormalEqBands; index++)
                {
                    // The picker gets one FilterType.Label control per band, using the same
                    // shared-name-plus-index scheme as the band controls. The picker group's own
                    // id has no index.
                    ssFullEqFilterTypeControlGroup.AddControl(controlNamePrefix + "FilterType.Label", null, null, index);
                }

                // B1
                ssFullEqFilterTypeControlGroup.AddControl(controlNamePrefix + "B1Shelv")
                    .AddControl(controlNamePrefix + "B1Const")
                    .AddControl(controlNamePrefix + "B1Legacy")
                    // B2
                    .AddControl(controlNamePrefix + "B2Const")
                    .AddControl(controlNamePrefix + "B2Legacy")
                    .AddControl(controlNamePrefix + "B2Notch")
                    // B3
                    .AddControl(controlNamePrefix + "B3Const")
                    .AddControl(controlNamePrefix + "B3Legacy")
                    .AddControl(controlNamePrefix + "B3Notch")
                    // B4
                    .AddControl(controlNamePrefix + "B4Shelv")
                    .AddControl(controlNamePrefix + "B4Const")
                    .AddControl(controlNamePrefix + "B4Legacy")
                    // HPF
                    .AddControl(controlNamePrefix + "Hpf24dB")
                    .AddControl(controlNamePrefix + "Hpf18dB")
                    .AddControl(controlNamePrefix + "Hpf12dB")
                    // LPF
                    .AddControl(controlNamePrefix + "Lpf24dB")
                    .AddControl(controlNamePrefix + "Lpf18dB")
                    .AddControl(controlNamePrefix + "Lpf12dB");

                // The picker sits under the EQ group. The resulting tree is root, then SsFullEQ,
                // then the per-band labels groups and this picker.
                ssFullEqControlGroup.AddControlGroup(ssFullEqFilterTypeControlGroup);

                // The EQ group joins the root only after all its controls and child groups are in
                // place. The other groups in this method are mostly attached first and filled
                // afterwards.
                pathProcessingControlGroup.AddControlGroup(ssFullEqControlGroup);
            }

            // Comp Gate
            ControlGroup compGateControlGroup = new ControlGroup(GetControlGroupId(m_instancePrefix + "CompGate"),
                                                        AssignerControlLocation.ScreenInstance);
            // Dynamics controls for compressor and gate are all kept flat in this one group, with
            // no nested groups.
            pathProcessingControlGroup.AddControlGroup(compGateControlGroup);

            // Each name is the instance prefix plus a fixed word. The "Bar" names, such as
            // BarCompAttack, are separate controls listed alongside their plain counterparts, e.g.
            // CompAttack.
            compGateControlGroup.AddControl(m_instancePrefix + "CompReset");
            compGateControlGroup.AddControl(m_instancePrefix + "GateReset");
            compGateControlGroup.AddControl(m_instancePrefix + "DynAutoGain");
            compGateControlGroup.AddControl(m_instancePrefix + "CompressorMeter");
            compGateControlGroup.AddControl(m_instancePrefix + "GateMeter");
            compGateControlGroup.AddControl(m_instancePrefix + "GateMeterIn");
            compGateControlGroup.AddControl(m_instancePrefix + "DynCompKeyListen");
            compGateControlGroup.AddControl(m_instancePrefix + "DynGateKeyListen");
            compGateControlGroup.AddControl(m_instancePrefix + "CompFilters");
            compGateControlGroup.AddControl(m_instancePrefix + "GateFilters");
            compGateControlGroup.AddControl(m_instancePrefix + "CompAttack");
            compGateControlGroup.AddControl(m_instancePrefix + "CompRelease");
            compGateControlGroup.AddControl(m_instancePrefix + "CompHold");
            compGateControlGroup.AddControl(m_instancePrefix + "GateAttack");
            compGateControlGroup.AddControl(m_instancePrefix + "GateRelease");
            compGateControlGroup.AddControl(m_instancePrefix + "GateHold");
            compGateControlGroup.AddControl(m_instancePrefix + "CompThreshold");
            compGateControlGroup.AddControl(m_instancePrefix + "CompKnee");
            compGateControlGroup.AddControl(m_instancePrefix + "CompRatio");
            compGateControlGroup.AddControl(m_instancePrefix + "GateThreshold");
            compGateControlGroup.AddControl(m_instancePrefix + "GateKnee");
            compGateControlGroup.AddControl(m_instancePrefix + "GateRange");
            compGateControlGroup.AddControl(m_instancePrefix + "CompKeySolo");
            compGateControlGroup.AddControl(m_instancePrefix + "CompTubeIn");
            compGateControlGroup.AddControl(m_instancePrefix + "GateKeySolo");
            compGateControlGroup.AddControl(m_instancePrefix + "GateExpander");
            compGateControlGroup.AddControl(m_instancePrefix + "BarCompAttack");
            compGateControlGroup.AddControl(m_instancePrefix + "BarCompRelease");
            compGateControlGroup.AddControl(m_instancePrefix + "BarCompHold");
            compGateControlGroup.AddControl(m_instancePrefix + "BarGateAttack");
            compGateControlGroup.AddControl(m_instancePrefix + "BarGateRelease");
            compGateControlGroup.AddControl(m_instancePrefix + "BarGateHold");
            compGateControlGroup.AddControl(m_instancePrefix + "BarCompThreshold");
            compGateControlGroup.AddControl(m_instancePrefix + "BarCompKnee");
            compGateControlGroup.AddControl(m_instancePrefix + "BarCompRatio");
            compGateControlGroup.AddControl(m_instancePrefix + "BarGateThreshold");
            compGateControlGroup.AddControl(m_instancePrefix + "BarGateKnee");
            compGateControlGroup.AddControl(m_instancePrefix + "BarGateRange");
            compGateControlGroup.AddControl(m_instancePrefix + "GateSlope");
            compGateControlGroup.AddControl(m_instancePrefix + "BarCompHPF");
            compGateControlGroup.AddControl(m_instancePrefix + "CompHPF");
            compGateControlGroup.AddControl(m_instancePrefix + "BarCompLPF");
            compGateControlGroup.AddControl(m_instancePrefix + "CompLPF");
            compGateControlGroup.AddControl(m_instancePrefix + "BarGateHPF");
            compGateControlGroup.AddControl(m_instancePrefix + "GateHPF");
            compGateControlGroup.AddControl(m_instancePrefix + "BarGateLPF");
            compGateControlGroup.AddControl(m_instancePrefix + "GateLPF");
            compGateControlGroup.AddControl(m_instancePrefix + "CompGain");
            compGateControlGroup.AddControl(m_instancePrefix + "BarCompGain");
            compGateControlGroup.AddControl(m_instancePrefix + "DuckMode");

            // Each entry in m_pathProcessingRegularities adds two direct children to the root, a
            // details group and a selects group, in the collection's order. If the collection is
            // empty, neither is added.
            foreach (AssignerRegularity pathProcessingRegularity in m_pathProcessingRegularities)
            {
                // s_busTypeNames gives the text used in every group and control name for this
                // regularity. baseControlGroupName already starts with the instance prefix, so the
                // control names built from it need nothing more in front.
                string baseControlGroupName = m_instancePrefix + s_busTypeNames[pathProcessingRegularity];
                // Only FilterRouteMeterLevelPan_DetailsControl uses "Details" in its per-bus
                // control names; every other regularity uses "Detail". With bus type name X, the
                // route control is "PXDetails.RouteIn" for that regularity and "PXDetail.RouteIn"
                // for the others.
                string regularityDetails = pathProcessingRegularity == AssignerRegularity.FilterRouteMeterLevelPan_DetailsControl ? "Details" : "Detail";

                // The details container id is baseControlGroupName plus "Details", e.g.
                // "PXDetails", which contains the instance prefix once.
                ControlGroup detailsControlGroup = new ControlGroup(GetControlGroupId(baseControlGroupName + "Details"),
                                                        AssignerControlLocation.ScreenInstance);
                pathProcessingControlGroup.AddControlGroup(detailsControlGroup);

                // The bus count comes from s_numBusControls for this regularity, counting from 1
                // inclusive. A count of zero leaves the details container empty, but it is still
                // attached to the root.
                for (int bus = 1; bus <= s_numBusControls[pathProcessingRegularity]; ++bus)
                {
                    // The key puts m_instancePrefix before baseControlGroupName, which itself
                    // starts with that prefix, so prefix P and type name X give "PPXDetailGroup".
                    // The key is the same for every bus; the bus number, passed as
                    // GetControlGroupId's second argument, is what differs.
                    ControlGroup detailControlGroup = new ControlGroup(GetControlGroupId(m_instancePrefix + baseControlGroupName + "DetailGroup", bus),
                                                          AssignerControlLocation.ScreenInstance);
                    detailsControlGroup.AddControlGroup(detailControlGroup);

                    // For FilterRouteMeterLevelPan_DetailsControl each bus group gets only RouteIn
                    // and Name. Other regularities get six controls, in the order Format, RouteIn,
                    // Value, ValueDisplay, Name, FuncType. The three identical checks keep that
                    // interleaved order.
                    if (pathProcessingRegularity != AssignerRegularity.FilterRouteMeterLevelPan_DetailsControl)
                    {
                        // The per-bus control names contain no bus number and no index argument,
                        // so every bus group in a regularity gets the same six (or two) names.
                        detailControlGroup.AddControl(baseControlGroupName + regularityDetails + ".Format");
                    }
                    detailControlGroup.AddControl(baseControlGroupName + regularityDetails + ".RouteIn");
                    if (pathProcessingRegularity != AssignerRegularity.FilterRouteMeterLevelPan_DetailsControl)
                    {
                        detailControlGroup.AddControl(baseControlGroupName + regularityDetails + ".Value");
                        detailControlGroup.AddControl(baseControlGroupName + regularityDetails + ".ValueDisplay");
                    }
                    detailControlGroup.AddControl(baseControlGroupName + regularityDetails + ".Name");
                    if (pathProcessingRegularity != AssignerRegularity.FilterRouteMeterLevelPan_DetailsControl)
                    {
                        detailControlGroup.AddControl(baseControlGroupName + regularityDetails + ".FuncType");
                    }
                }

                // The selects group id is built with the same doubled-prefix key pattern as the
                // detail groups, but without a number, so there is one selects group per
                // regularity.
                ControlGroup selectsControlGroup = new ControlGroup(GetControlGroupId(m_instancePrefix + baseControlGroupName + "Selects"),
                                                          AssignerControlLocation.ScreenInstance);
                pathProcessingControlGroup.AddControlGroup(selectsControlGroup);

                // The select controls always use "Details.", whatever regularityDetails is, so for
                // type name X they are "PXDetails.SelectGain" and so on, for every regularity.
                selectsControlGroup.AddControl(baseControlGroupName + "Details.SelectGain");
                selectsControlGroup.AddControl(baseControlGroupName + "Details.SelectPan");
                selectsControlGroup.AddControl(baseControlGroupName + "Details.SelectDivergence");
                selectsControlGroup.AddControl(baseControlGroupName + "Details.SelectWidth");
                selectsControlGroup.AddControl(baseControlGroupName + "Details.SelectFrontRear");
                selectsControlGroup.AddControl(baseControlGroupName + "Details.SelectDepth");
                selectsControlGroup.AddControl(baseControlGroupName + "Details.SelectLfeGain");
                // "Navigation" is appended straight to the base name with no separating dot,
                // giving "PXNavigation.BusNavigationPanel.FullAndDryPaging". The @ prefix has no
                // effect on these strings.
                selectsControlGroup.AddControl(baseControlGroupName + @"Navigation.BusNavigationPanel.FullAndDryPaging");
                selectsControlGroup.AddControl(baseControlGroupName + @"Navigation.BusNavigationPanel.FullPagesSelectable");
                selectsControlGroup.AddControl(baseControlGroupName + @"Navigation.BusNavigationPanel.DryPagesSelectable");
                selectsControlGroup.AddControl(baseControlGroupName + @"Navigation.BusNavigationPanel.FullNumRegulars");
                selectsControlGroup.AddControl(baseControlGroupName + @"Navigation.BusNavigationPanel.DryNumRegulars");
                selectsControlGroup.AddControl(baseControlGroupName + @"Navigation.BusNavigationPanel.NavigationLabels");
            }

            // Master regularities get only a details group, with no selects group. Their
            // per-master count comes from s_numMasterControls instead of s_numBusControls.
            foreach (AssignerRegularity masterRegularity in m_masterRegularities)
            {
                string baseControlGroupName = m_instancePrefix + s_busTypeNames[masterRegularity];

                ControlGroup detailsControlGroup = new ControlGroup(GetControlGroupId(baseControlGroupName + "Details"),
                                                  AssignerControlLocation.ScreenInstance);
                pathProcessingControlGroup.AddControlGroup(detailsControlGroup);

                for (int bus = 1; bus <= s_numMasterControls[masterRegularity]; ++bus)
                {
                    // Same id scheme as the bus detail groups: a doubled-prefix key with the
                    // master number as GetControlGroupId's second argument.
                    ControlGroup detailControlGroup = new ControlGroup(GetControlGroupId(m_instancePrefix + baseControlGroupName + "DetailGroup", bus),
                                                          AssignerControlLocation.ScreenInstance);
                    detailsControlGroup.AddControlGroup(detailControlGroup);

                    // Master details always use "Details." and add PathNumber in place of the
                    // format, value and function-type controls that the bus details have. The
                    // names are identical for each master number.
                    detailControlGroup.AddControl(baseControlGroupName + "Details.RouteIn");
                    detailControlGroup.AddControl(baseControlGroupName + "Details.Name");
                    detailControlGroup.AddControl(baseControlGroupName + "Details.PathNumber");
                }
            }

            // Busses Paging Details
            {
                // The bus paging container holds a single paged child group and no controls of its
                // own. The extra braces only limit the scope of the locals.
                ControlGroup bussesDetailsControlGroup = new ControlGroup(GetControlGroupId(m_instancePrefix + "BusDetailsControl"),
                                                                           AssignerControlLocation.ScreenInstance);
                pathProcessingControlGroup.AddControlGroup(bussesDetailsControlGroup);

                {
                    ControlGroup bussesPagedDetailsControlGroup = new ControlGroup(GetControlGroupId(m_instancePrefix + "BusDetailsPagedControl"),
                                                                                   AssignerControlLocation.ScreenInstance);
                    bussesDetailsControlGroup.AddControlGroup(bussesPagedDetailsControlGroup);

                    // Paging inputs come in full and dry pairs. Each name is the instance prefix
                    // plus a fixed word, with no bus type name, so there is one set per instance.
                    bussesPagedDetailsControlGroup.AddControl(m_instancePrefix + "BayPagesInput");
                    bussesPagedDetailsControlGroup.AddControl(m_instancePrefix + "BayDryPagesInput");
                    bussesPagedDetailsControlGroup.AddControl(m_instancePrefix + "BayPaging");
                    bussesPagedDetailsControlGroup.AddControl(m_instancePrefix + "BayDryPaging");

                    bussesPagedDetailsControlGroup.AddControl(m_instancePrefix + "BusRegularityMaxPaths");
                    bussesPagedDetailsControlGroup.AddControl(m_instancePrefix + "BusRegularityMaxDryPaths");
                }
            }

            // SsPan
            {
                ControlGroup ssPanControlGroup = new ControlGroup(GetControlGroupId(m_instancePrefix + "SsPanControl"),
                                                       AssignerControlLocation.ScreenInstance);

                // The whole pan group is filled by one AddControl chain, and the chain's result is
                // what is passed to AddControlGroup. Every pan control name carries a "Pan." part
                // after the instance prefix.
                pathProcessingControlGroup.AddControlGroup(
                    ssPanControlGroup.AddControl(m_instancePrefix + "Pan.ResetPan")
                                 .AddControl(m_instancePrefix + "Pan.LeftRight")
                                 .AddControl(m_instancePrefix + "Pan.Width")
                                 .AddControl(m_instancePrefix + "Pan.Divergence")
                                 .AddControl(m_instancePrefix + "Pan.FrontRear")
                                 .AddControl(m_instancePrefix + "Pan.Depth")
                                 .AddControl(m_instancePrefix + "Pan.LfeGain")
                                 .AddControl(m_instancePrefix + "Pan.LeftRightLabel")
                                 .AddControl(m_instancePrefix + "Pan.WidthLabel")
                                 .AddControl(m_instancePrefix + "Pan.DivergenceLabel")
                                 .AddControl(m_instancePrefix + "Pan.FrontRearLabel")
                                 .AddControl(m_instancePrefix + "Pan.DepthLabel")
                                 .AddControl(m_instancePrefix + "Pan.LfeGainLabel"));
            }

            // VCADetails
            {
                // The VCA details container holds one numbered subgroup per VCA, followed by three
                // paging controls of its own.
                ControlGroup vcaDetailsControlGroup = new ControlGroup(GetControlGroupId(m_instancePrefix + "VCADetails"),
                                                                           AssignerControlLocation.ScreenInstance);
                pathProcessingControlGroup.AddControlGroup(vcaDetailsControlGroup);

                // Runs j from 1 to NumVcasInVcaMgDisplay inclusive. With zero, only the container
                // and its paging controls are created.
                for (int j = 1; j <= NumVcasInVcaMgDisplay; j++)
                {
                    ControlGroup vcaDetailGroup = new ControlGroup(GetControlGroupId(m_instancePrefix + "VCADetailGroup", j),
                                                                            AssignerControlLocation.ScreenInstance);
                    vcaDetailsControlGroup.AddControlGroup(vcaDetailGroup);

                    // Names are built as prefix + "SsVcaMg" + ".VCADetails.…", giving
                    // "PSsVcaMg.VCADetails.SelectButton". They are the same for every j; only the
                    // group id carries the number, through GetControlGroupId's second argument.
                    vcaDetailGroup.AddControl(m_instancePrefix + "SsVcaMg" + ".VCADetails.SelectButton");
                    vcaDetailGroup.AddControl(m_instancePrefix + "SsVcaMg" + ".VCADetails.Name");
                    vcaDetailGroup.AddControl(m_instancePrefix + "SsVcaMg" + ".VCADetails.InOutButton");
                    vcaDetailGroup.AddControl(m_instancePrefix + "SsVcaMg" + ".VCADetails.ButtonLabel");
                }

                // These paging controls are added to the container itself, alongside the per-VCA
                // subgroups rather than inside any of them.
                vcaDetailsControlGroup.AddControl(m_instancePrefix + "SsVcaMg" + ".VcaBayPagesInput");
                vcaDetailsControlGroup.AddControl(m_instancePrefix + "SsVcaMg" + ".VcaBayPaging");

                vcaDetailsControlGroup.AddControl(m_instancePrefix + "SsVcaMg" + ".VcaMaxPaths");
            }

            // MGDetails
            {
                // Mute-group details follow the VCA layout, but they have an extra single Safe
                // subgroup instead of paging controls.
                ControlGroup mgDetailsControlGroup = new ControlGroup(GetControlGroupId(m_instancePrefix + "MGDetails"),
                                                                           AssignerControlLocation.ScreenInstance);
                pathProcessingControlGroup.AddControlGroup(mgDetailsControlGroup);

                // Runs j from 1 to NumMuteGroupsInVcaMgDisplay inclusive, with the same per-group
                // id numbering and repeated control names as the VCA loop.
                for (int j = 1; j <= NumMuteGroupsInVcaMgDisplay; j++)
                {
                    ControlGroup mgDetailGroup = new ControlGroup(GetControlGroupId(m_instancePrefix + "MGDetailGroup", j),
                                                                          AssignerControlLocation.ScreenInstance);
                    mgDetailsControlGroup.AddControlGroup(mgDetailGroup);

                    mgDetailGroup.AddControl(m_instancePrefix + "SsVcaMg" + ".MGDetails.SelectButton");
                    mgDetailGroup.AddControl(m_instancePrefix + "SsVcaMg" + ".MGDetails.Name");
                    mgDetailGroup.AddControl(m_instancePrefix + "SsVcaMg" + ".MGDetails.InOutButton");
                    mgDetailGroup.AddControl(m_instancePrefix + "SsVcaMg" + ".MGDetails.ButtonLabel");
                }

                // MGDetails.Safe
                {
                    // Only one Safe group is made, with no number. Its id is
                    // "PSsVcaMg.MGDetails.Safe", while its controls are named
                    // "PSsVcaMg.Safe.MGDetails.…", with Safe in a different position.
                    ControlGroup safeMgControlGroup = new ControlGroup(GetControlGroupId(m_instancePrefix + "SsVcaMg" + ".MGDetails.Safe"),
                                                                         AssignerControlLocation.ScreenInstance);
                    mgDetailsControlGroup.AddControlGroup(safeMgControlGroup);

                    safeMgControlGroup.AddControl(m_instancePrefix + "SsVcaMg" + ".Safe.MGDetails.Name");
                    safeMgControlGroup.AddControl(m_instancePrefix + "SsVcaMg" + ".Safe.MGDetails.InOutButton");
                    safeMgControlGroup.AddControl(m_instancePrefix + "SsVcaMg" + ".Safe.MGDetails.SelectButton");
                    safeMgControlGroup.AddControl(m_instancePrefix + "SsVcaMg" + ".Safe.MGDetails.ButtonLabel");
                }
            }

            // Delay/AllPass
            {
                // This group holds the flat delay and all-pass display, bar and step controls. The
                // time, distance and all-pass groups declared inside this block are not its
                // children.
                ControlGroup delayAllPassControlGroup = new ControlGroup(GetControlGroupId(m_instancePrefix + "DelayAllPass"),
                                                              AssignerControlLocation.ScreenInstance);
                pathProcessingControlGroup.AddControlGroup(delayAllPassControlGroup);

                delayAllPassControlGroup.AddControl(m_instancePrefix + "DelayDisplay");
                delayAllPassControlGroup.AddControl(m_instancePrefix + "DelayBar");
                delayAllPassControlGroup.AddControl(m_instancePrefix + @"DelayDec");
                delayAllPassControlGroup.AddControl(m_instancePrefix + @"DelayInc");
                delayAllPassControlGroup.AddControl(m_instancePrefix + "AllpassFDisplay");
                delayAllPassControlGroup.AddControl(m_instancePrefix + "AllpassFBar");
                delayAllPassControlGroup.AddControl(m_instancePrefix + "AllpassQDisplay");
                delayAllPassControlGroup.AddControl(m_instancePrefix + "AllpassQBar");
                delayAllPassControlGroup.AddControl(m_instancePrefix + @"AllPassOrder");
                delayAllPassControlGroup.AddControl(m_instancePrefix + @"AllPassPhi");

                // Delay Time
                {
                    // Although it sits inside the Delay/AllPass braces, the delay time group is
                    // attached to the root, not to delayAllPassControlGroup. The distance and
                    // all-pass groups below are attached to the root in the same way.
                    ControlGroup delayTimeControlGroup = new ControlGroup(GetControlGroupId(m_instancePrefix + "DelayTimeCtrl"),
                                                                  AssignerControlLocation.ScreenInstance);
                    pathProcessingControlGroup.AddControlGroup(delayTimeControlGroup);

                    delayTimeControlGroup.AddControl(m_instancePrefix + "DelayTimeCtrl.DelayTime");
                    // TimeDistanceUnits appears in both the time and distance groups under
                    // different dotted prefixes, so these are two separate control names.
                    delayTimeControlGroup.AddControl(m_instancePrefix + "DelayTimeCtrl.TimeDistanceUnits");
                }

                // Delay Distance
                {
                    ControlGroup delayDistanceControlGroup = new ControlGroup(GetControlGroupId(m_instancePrefix + "DelayDistanceCtrl"),
                                                                      AssignerControlLocation.ScreenInstance);
                    pathProcessingControlGroup.AddControlGroup(delayDistanceControlGroup);

                    delayDistanceControlGroup.AddControl(m_instancePrefix + "DelayDistanceCtrl.DelayDistance");
                    delayDistanceControlGroup.AddControl(m_instancePrefix + "DelayDistanceCtrl.TimeDistanceUnits");
                }
                
                // All Pass
                {
                    ControlGroup allPassControlGroup = new ControlGroup(GetControlGroupId(m_instancePrefix + "AllPass"),
                                                                              AssignerControlLocation.ScreenInstance);
                    pathProcessingControlGroup.AddControlGroup(allPassControlGroup);

                    // Every all-pass control name carries an "AllPass." part, which keeps them
                    // apart from the flat "AllpassF…" and "AllpassQ…" controls in the
                    // Delay/AllPass group above.
                    allPassControlGroup.AddControl(m_instancePrefix + "AllPass.AllPassInLed");
                    allPassControlGroup.AddControl(m_instancePrefix + "AllPass.AllPassGraphDisplay");
                    allPassControlGroup.AddControl(m_instancePrefix + "AllPass.AllPassSelected");
                    allPassControlGroup.AddControl(m_instancePrefix + "AllPass.AllPassFreqThumb");
                    allPassControlGroup.AddControl(m_instancePrefix + "AllPass.AllPassQThumb");
                    allPassControlGroup.AddControl(m_instancePrefix + "AllPass.AllPassFreq");
                    allPassControlGroup.AddControl(m_instancePrefix + "AllPass.AllPassQ");
                    allPassControlGroup.AddControl(m_instancePrefix + "AllPass.SecondOrderLed");
                }
            }

            // Channel Input
            {
                // The AB group holds only the Source A and Source B subgroups. Its id keeps the
                // "ChannelInputDetails." naming, while the controls use "ChannelInput.".
                ControlGroup channelInputControlGroup = new ControlGroup(GetControlGroupId(m_instancePrefix + "ChannelInputDetails.AB"), AssignerControlLocation.ScreenInstance);
                pathProcessingControlGroup.AddControlGroup(channelInputControlGroup);

                {
                    ControlGroup sourceAInControlGroup = new ControlGroup(GetControlGroupId(m_instancePrefix + "ChannelInputDetails.SourceAIn"), AssignerControlLocation.ScreenInstance);
                    channelInputControlGroup.AddControlGroup(sourceAInControlGroup);

                    // Each source group pairs its press-hold input button with that source's
                    // pre-trim solo.
                    sourceAInControlGroup.AddControl(m_instancePrefix + "ChannelInput.SourceAIn.PressHoldButton");
                    sourceAInControlGroup.AddControl(m_instancePrefix + "ChannelInput.PreTrimSoloA");

                    ControlGroup sourceBInControlGroup = new ControlGroup(GetControlGroupId(m_instancePrefix + "ChannelInputDetails.SourceBIn"), AssignerControlLocation.ScreenInstance);
                    channelInputControlGroup.AddControlGroup(sourceBInControlGroup);

                    sourceBInControlGroup.AddControl(m_instancePrefix + "ChannelInput.SourceBIn.PressHoldButton");
                    sourceBInControlGroup.AddControl(m_instancePrefix + "ChannelInput.PreTrimSoloB");

                    // The digital group is created inside the channel input block but attached to
                    // the root, not to channelInputControlGroup. The per-source group below is
                    // attached the same way.
                    ControlGroup digitalControlGroup = new ControlGroup(GetControlGroupId(m_instancePrefix + "ChannelInputDetails.Digital"), AssignerControlLocation.ScreenInstance);
                    pathProcessingControlGroup.AddControlGroup(digitalControlGroup);

                    digitalControlGroup.AddControl(m_instancePrefix + "ChannelInput.Trim");
                    digitalControlGroup.AddControl(m_instancePrefix + "ChannelInput.TrimLabel");
                    digitalControlGroup.AddControl(m_instancePrefix + "ChannelInput.TrimSolo");
                    digitalControlGroup.AddControl(m_instancePrefix + "ChannelInput.Polarity");
                    digitalControlGroup.AddControl(m_instancePrefix + "ChannelInput.MonoLeft");
                    digitalControlGroup.AddControl(m_instancePrefix + "ChannelInput.MonoRight");
                    digitalControlGroup.AddControl(m_instancePrefix + "ChannelInput.MonoLeftAndRight");
                    digitalControlGroup.AddControl(m_instancePrefix + "ChannelInput.LeftRightReverse");
                    digitalControlGroup.AddControl(m_instancePrefix + "ChannelInput.Balance");
                    digitalControlGroup.AddControl(m_instancePrefix + "ChannelInput.BalanceDisplay");

                    ControlGroup perSourceControlGroup = new ControlGroup(GetControlGroupId(m_instancePrefix + "ChannelInputDetails.PerSource"), AssignerControlLocation.ScreenInstance);
                    pathProcessingControlGroup.AddControlGroup(perSourceControlGroup);

                    // The per-source controls have no A or B in their names, unlike the press-hold
                    // buttons and pre-trim solos in the two source groups above.
                    perSourceControlGroup.AddControl(m_instancePrefix + "ChannelInput.Gain");
                    perSourceControlGroup.AddControl(m_instancePrefix + "ChannelInput.GainLabel");
                    perSourceControlGroup.AddControl(m_instancePrefix + "ChannelInput.Pad");
                    perSourceControlGroup.AddControl(m_instancePrefix + "ChannelInput.PhantomPower");
                    perSourceControlGroup.AddControl(m_instancePrefix + "ChannelInput.GainShare");
                    perSourceControlGroup.AddControl(m_instancePrefix + "ChannelInput.Attention");
                    perSourceControlGroup.AddControl(m_instancePrefix + "ChannelInput.AttentionClearAll");
                    perSourceControlGroup.AddControl(m_instancePrefix + "ChannelInput.Family");
                    perSourceControlGroup.AddControl(m_instancePrefix + "ChannelInput.Audition");
                    perSourceControlGroup.AddControl(m_instancePrefix + "ChannelInput.Mic");
                    perSourceControlGroup.AddControl(m_instancePrefix + "ChannelInput.HpfLimiter");
                }
            }

            // EQ Band Reset Picker
            {
                // The reset picker uses root-level names such as "PBand1Reset", separate from the
                // "PSsFullEQ.BandReset" controls. Its four band names are written out and do not
                // follow NumNormalEqBands.
                ControlGroup bandResetPicker = new ControlGroup(GetControlGroupId(m_instancePrefix + "EQBandResetPicker"),
                                                                   AssignerControlLocation.ScreenInstance);
                pathProcessingControlGroup.AddControlGroup(bandResetPicker);

                bandResetPicker.AddControl(m_instancePrefix + "HPFReset");
                bandResetPicker.AddControl(m_instancePrefix + "Band1Reset");
                bandResetPicker.AddControl(m_instancePrefix + @"Band2Reset");
                bandResetPicker.AddControl(m_instancePrefix + @"Band3Reset");
                bandResetPicker.AddControl(m_instancePrefix + @"Band4Reset");
                bandResetPicker.AddControl(m_instancePrefix + @"LPFReset");
            }
        }
    }
}
