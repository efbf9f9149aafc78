/*
 * Builds the tablet extended-display layout for screen query: a tree of control groups for each
 * instance prefix, and one shared tree of function groups that fills it. Five select buttons feed
 * a radio-group selection that swaps a per-bus-type function group (aux, stem, master, channel or
 * VCA) into a named swap point. Until a selection is made, placeholder functions of the same shape
 * fill that point. Each swapped-in group carries paging, bus-page and path-count functions, a
 * sends display, and 36 per-bus detail slots of six functions each, mirroring 36 control slots of
 * six controls. Helpers must exist before BuildFunctionGroups reads them, and static flags make
 * helper and function building run once for the class.
 */
using PRIRORA.AssignerGroups;
using PRIRORA.GraphicsAssignerLib;
using PRIRORA.NetworkTypes;
using PRIRORA.UIConfig;

namespace PRIRORA.LiveTabletBridge.AssignerConfig.GroupBuilders
{
    class ScreenQueryGroups : GroupBuilder
    {
        /// <summary>
        /// Prepended to every control name and to the ids of most control groups, so two instances
        /// with different prefixes build separate controls. Function names and function group ids
        /// are not prefixed.
        /// </summary>
        private readonly string m_instancePrefix;
        /// <summary>
        /// Page size, in buses, for every full bus-pages function and every paging function built
        /// in the helper methods.
        /// </summary>
        private static readonly int s_fullBusPageSize = 36;
        /// <summary>
        /// Page size for the four dry bus-pages functions; VCA has no dry variant, so it never uses
        /// this value.
        /// </summary>
        private static readonly int s_dryBusPageSize = 36;
        /// <summary>
        /// Static, so it is shared by every instance: once any instance has built the function
        /// groups, BuildFunctionGroups returns at once for all later instances.
        /// </summary>
        private static bool s_functionsCreated;
        /// <summary>
        /// Static guard for BuildHelperFunctions, with the same once-for-the-class effect as
        /// s_functionsCreated.
        /// </summary>
        private static bool s_helperFunctionsCreated;

        /// <summary>
        /// The five paging properties are assigned in BuildBusPagingFunctions and handed to
        /// CreateScreenQuerySwapFunctions. They stay null until the helpers have run on this
        /// instance.
        /// </summary>
        private PagingFunction AuxPagingFunction { get; set; }
        private PagingFunction StemPagingFunction { get; set; }
        private PagingFunction MasterPagingFunction { get; set; }
        private PagingFunction ChannelPagingFunction { get; set; }
        private PagingFunction VcaPagingFunction { get; set; }

        /// <summary>
        /// Read only by BuildIndexingFunctions; dry types are listed so their regulars also get
        /// index-format displays.
        /// </summary>
        private static readonly AssignerRegularity[] s_busRegularities = new[]
                                                                       {
                                                                           AssignerRegularity.Channel,
                                                                           AssignerRegularity.DryChannel,
                                                                           AssignerRegularity.Aux,
                                                                           AssignerRegularity.DryAux,
                                                                           AssignerRegularity.Stem,
                                                                           AssignerRegularity.DryStem,
                                                                           AssignerRegularity.Master,
                                                                           AssignerRegularity.DryMaster,
                                                                           AssignerRegularity.Vca
                                                                       };

        /// <summary>
        /// One bus-pages function per full or dry bus type, created in BuildPerAssignerHelpers and
        /// read by GetPagingFunctionIds. VCA has only the full variant.
        /// </summary>
        private BusPagesFunction m_dryAuxBusPagesFunction;
        private BusPagesFunction m_auxBusPagesFunction;
        private BusPagesFunction m_stemBusPagesFunction;
        private BusPagesFunction m_dryStemBusPagesFunction;
        private BusPagesFunction m_masterBusPagesFunction;
        private BusPagesFunction m_dryMasterBusPagesFunction;
        private BusPagesFunction m_channelBusPagesFunction;
        private BusPagesFunction m_dryChannelBusPagesFunction;
        private BusPagesFunction m_vcaBusPagesFunction;

        /// <summary>
        /// Number of per-bus detail slots in each function group. It equals
        /// c_numScreenQueryControls; if one changes without the other, the function slots no longer
        /// match the control slots in count.
        /// </summary>
        private const int NumberOfBusesPerPage = 36;

        /// <summary>
        /// Number of per-bus control subgroups built under the swap point in BuildControlGroups.
        /// </summary>
        private const int c_numScreenQueryControls = 36;
        /// <summary>
        /// Combined with the instance prefix to name the top-level control group.
        /// </summary>
        private const string ScreenQueryControlGroupName = "TabletScreenQueryControls";
        /// <summary>
        /// Used unprefixed both for the top-level function group and as the group name given to the
        /// radio selection in BuildBusRoutingFunctions; the two uses must stay the same.
        /// </summary>
        private const string ScreenQueryFunctionGroupName = "TabletScreenQueryFunctions";

        /// <summary>
        /// Every id made here uses System regularity with 1 in the third argument, the same pair
        /// the top-level function group id and the radio selection's specifier use. The index
        /// defaults to 0.
        /// </summary>
        private ControlGroupId GetControlGroupId(string controlGroupName, int index = 0)
        {
            return new ControlGroupId(controlGroupName, AssignerRegularity.System, 1, index);
        }

        public ScreenQueryGroups(string instPrefix)
        {
            m_instancePrefix = instPrefix;
        }

        protected override void BuildControlGroups()
        {
            #region ScreenQueryControls            
            // Top-level control group. The five select buttons are added first, matching the five
            // ScreenQuery_Select functions that BuildFunctionGroups adds first to the function
            // group.
            var queryControlGroup = new ControlGroup(GetControlGroupId(m_instancePrefix + ScreenQueryControlGroupName), AssignerControlLocation.TabletExtendedDisplay);
            queryControlGroup.AddControl(m_instancePrefix + "ScreenQueryControls.SelectAux", AssignerRegularity.ScreenQuery, 0, 0);
            queryControlGroup.AddControl(m_instancePrefix + "ScreenQueryControls.SelectStem", AssignerRegularity.ScreenQuery, 0, 0);
            queryControlGroup.AddControl(m_instancePrefix + "ScreenQueryControls.SelectMaster", AssignerRegularity.ScreenQuery, 0, 0);
            queryControlGroup.AddControl(m_instancePrefix + "ScreenQueryControls.SelectChannel", AssignerRegularity.ScreenQuery, 0, 0);
            queryControlGroup.AddControl(m_instancePrefix + "ScreenQueryControls.SelectVca", AssignerRegularity.ScreenQuery, 0, 0);


            // The nested group holds six navigation controls. This matches the six placeholders in
            // swapFunctionGroup and the six functions CreateScreenQuerySwapFunctions adds before
            // its detail group.
            var queryControlGroupSwap = new ControlGroup(GetControlGroupId(m_instancePrefix + ScreenQueryControlGroupName + "Swap"), AssignerControlLocation.TabletExtendedDisplay);
            queryControlGroup.AddControlGroup(queryControlGroupSwap);

            queryControlGroupSwap.AddControl(m_instancePrefix + "Navigation.BusNavigationPanel.FullAndDryPaging");
            queryControlGroupSwap.AddControl(m_instancePrefix + "Navigation.BusNavigationPanel.FullPagesSelectable");
            queryControlGroupSwap.AddControl(m_instancePrefix + "Navigation.BusNavigationPanel.DryPagesSelectable");
            queryControlGroupSwap.AddControl(m_instancePrefix + "Navigation.BusNavigationPanel.FullNumRegulars");
            queryControlGroupSwap.AddControl(m_instancePrefix + "Navigation.BusNavigationPanel.DryNumRegulars");
            queryControlGroupSwap.AddControl(m_instancePrefix + "Navigation.BusNavigationPanel.NavigationLabels");

            // Unlike the other groups, this id uses ScreenQuery regularity with 0, 0, the same
            // values as the "ScreenQueryFuncs" function group id.
            var queryControlGroupSwapPoint = new ControlGroup(new ControlGroupId(m_instancePrefix + "ScreenQueryControlsSwapPoint", AssignerRegularity.ScreenQuery, 0, 0), AssignerControlLocation.TabletExtendedDisplay);
            // The two count controls come first, in the same order as numFull and numDry at the
            // head of each bus-details function group.
            queryControlGroupSwapPoint.AddControl(m_instancePrefix + "ScreenQueryControls.FullRegularCount");
            queryControlGroupSwapPoint.AddControl(m_instancePrefix + "ScreenQueryControls.DryRegularCount");
            queryControlGroupSwap.AddControlGroup(queryControlGroupSwapPoint);

            // Builds 36 subgroups with indices 0 to 35, one per bus on a page. Each holds six
            // controls in the same order as the six functions added to each BusPageFunctionGroup:
            // query, query hold, label, colour, eyeconix, index format.
            for (var i = 0; i < c_numScreenQueryControls; i++)
            {
                var sub = new ControlGroup(new ControlGroupId(m_instancePrefix + "ScreenQueryControls", AssignerRegularity.ScreenQuery, 0, i), AssignerControlLocation.TabletExtendedDisplay);
                sub.AddControl(m_instancePrefix + "ScreenQueryControls.Query", AssignerRegularity.ScreenQuery);
                sub.AddControl(m_instancePrefix + "ScreenQueryControls.QueryHold", AssignerRegularity.ScreenQuery);
                sub.AddControl(m_instancePrefix + "ScreenQueryControls.Name", AssignerRegularity.ScreenQuery);
                sub.AddControl(m_instancePrefix + "ScreenQueryControls.Colour", AssignerRegularity.ScreenQuery);
                sub.AddControl(m_instancePrefix + "ScreenQueryControls.Eyeconix", AssignerRegularity.ScreenQuery);
                sub.AddControl(m_instancePrefix + "ScreenQueryControls.RegularNo", AssignerRegularity.ScreenQuery);

                queryControlGroupSwapPoint.AddControlGroup(sub);
            }

            #endregion //ScreenQueryControls
            #region QueriedPath

            // Control names here become prefix + "QueriedPathFader." + field, for example
            // "QueriedPathFader.Gain" when the prefix is empty. The fader group id uses the same
            // prefixed stem.
            var path = m_instancePrefix + "Queried";
            var pathFader = new ControlGroup(GetControlGroupId(path + "PathFader"), AssignerControlLocation.TabletExtendedDisplay);
            pathFader.AddControl(path + "PathFader.PathName");
            pathFader.AddControl(path + "PathFader.Gain");
            pathFader.AddControl(path + "PathFader.PathColour");
            pathFader.AddControl(path + "PathFader.Meter");
            pathFader.AddControl(path + "PathFader.ChannelType");
            pathFader.AddControl(path + "PathFader.ChannelNo");
            pathFader.AddControl(path + "PathFader.Mute");
            pathFader.AddControl(path + "PathFader.Solo");
            pathFader.AddControl(path + "PathFader.In");
            pathFader.AddControl(path + "PathFader.Format");
            #endregion //QueriedPath

        }

        protected override void BuildFunctionGroups()
        {
            // The flag is set before any group is built. If a later step throws, another call will
            // not retry.
            if (s_functionsCreated)
            {
                return;
            }
            s_functionsCreated = true;

            // Unprefixed and System regularity with 1, 0, so every instance that reaches this
            // point would share the same id.
            var functionGroup = new FunctionGroup(new FunctionGroupId(ScreenQueryFunctionGroupName, AssignerRegularity.System, 1, 0));
            functionGroup.AddFunction(new FunctionId("ScreenQuery_SelectAux", AssignerRegularity.ScreenQuery));
            functionGroup.AddFunction(new FunctionId("ScreenQuery_SelectStem", AssignerRegularity.ScreenQuery));
            functionGroup.AddFunction(new FunctionId("ScreenQuery_SelectMaster", AssignerRegularity.ScreenQuery));
            functionGroup.AddFunction(new FunctionId("ScreenQuery_SelectChannel", AssignerRegularity.ScreenQuery));
            functionGroup.AddFunction(new FunctionId("ScreenQuery_SelectVca", AssignerRegularity.ScreenQuery));
            //Navigation            
            var swapFunctionGroup = new FunctionGroup(new FunctionGroupId("ScreenQueryFuncs", AssignerRegularity.ScreenQuery, 0, 0));
            // "ScreenQuerySwapPoint" is the slot name the radio selection targets. Selecting a bus
            // type replaces what this slot holds with that type's "ScreenQueryFunctions" group.
            functionGroup.AddFunctionGroup(swapFunctionGroup, "ScreenQuerySwapPoint");

            for (var j = 0; j < 6; j++)
            {
                // Six empty functions, one per navigation control in the swap control group, fill
                // the slot before any bus type is selected.
                swapFunctionGroup.AddFunction(NoFunctionId);
            }

            //-------------------- Select Screen Query section
            var screenQueries = new FunctionGroup(new FunctionGroupId("ScreenQuery" + AssignerRegularity.ScreenQuery.ToString() + "BusDetailsFunctions", AssignerRegularity.ScreenQuery, 1, 0));
            // Placeholder detail group with the same shape as a real one: two count entries, then
            // 36 groups of six.
            swapFunctionGroup.AddFunctionGroup(screenQueries);

            screenQueries.AddFunction(NoFunctionId);
            screenQueries.AddFunction(NoFunctionId);

            for (var i = 0; i < NumberOfBusesPerPage; i++)
            {
                screenQueries.AddFunctionGroup(GetNoFunctionGroup(6));
            }

            // Each call reads a paging property and the bus-pages fields, so BuildHelperFunctions
            // must already have run on this instance, or pagingFunc is null here.
            CreateScreenQuerySwapFunctions(AssignerRegularity.Aux, AuxPagingFunction);
            CreateScreenQuerySwapFunctions(AssignerRegularity.Stem, StemPagingFunction);
            CreateScreenQuerySwapFunctions(AssignerRegularity.Master, MasterPagingFunction);
            CreateScreenQuerySwapFunctions(AssignerRegularity.Channel, ChannelPagingFunction);
            CreateScreenQuerySwapFunctions(AssignerRegularity.Vca, VcaPagingFunction);

            // Ten placeholders, one for each control of the queried path fader built in
            // BuildControlGroups (PathName through Format).
            var emptyQueriedFaderFunctions = new FunctionGroup(new FunctionGroupId("EmptyQueriedFaderFunctions", AssignerRegularity.ScreenQuery, 0, 0));
            // Ten empty functions in a row, counted to match the ten controls on the queried path
            // fader.
            emptyQueriedFaderFunctions.AddFunction(NoFunctionId);
            emptyQueriedFaderFunctions.AddFunction(NoFunctionId);
            emptyQueriedFaderFunctions.AddFunction(NoFunctionId);
            emptyQueriedFaderFunctions.AddFunction(NoFunctionId);
            emptyQueriedFaderFunctions.AddFunction(NoFunctionId);
            emptyQueriedFaderFunctions.AddFunction(NoFunctionId);
            emptyQueriedFaderFunctions.AddFunction(NoFunctionId);
            emptyQueriedFaderFunctions.AddFunction(NoFunctionId);
            emptyQueriedFaderFunctions.AddFunction(NoFunctionId);
            emptyQueriedFaderFunctions.AddFunction(NoFunctionId);
        }

        /// <summary>
        /// Builds the group that the radio selection swaps in for one bus type, named
        /// "ScreenQueryFunctions" + reg to match the target names in BuildBusRoutingFunctions. It
        /// adds six navigation functions in the order of the swap controls, then nests a detail
        /// group of two counts and 36 per-bus slots. A null pagingFunc fails at the first line that
        /// reads its Id.
        /// </summary>
        private void CreateScreenQuerySwapFunctions(AssignerRegularity reg, PagingFunction pagingFunc)
        {
            var functionGroup = new FunctionGroup(new FunctionGroupId("ScreenQueryFunctions" + reg, AssignerRegularity.System, 1, 0));


            // The paging function comes first, opposite the FullAndDryPaging control.
            functionGroup.AddFunction(pagingFunc.Id);

            FunctionId fullBusId, dryBusId;
            NetworkFunctionId numFull, numDry;

            // Fills the full and dry bus-page ids and the two path-count ids for reg. For VCA,
            // both dry values are NoFunctionId.
            GetPagingFunctionIds(reg, out fullBusId, out dryBusId, out numFull, out numDry);
            // These five follow the order of the swap controls: full pages, dry pages, full count,
            // dry count.
            functionGroup.AddFunction(fullBusId);
            functionGroup.AddFunction(dryBusId);
            functionGroup.AddFunction(numFull);
            functionGroup.AddFunction(numDry);

            // Display for the NavigationLabels control. Both texts are built from reg.Label(),
            // giving "Full <label> Sends" and the matching dry text.
            functionGroup.AddFunction(CommonFunctionStore.GetDisplayFunctionId(
                "Full " + reg.Label() + " Sends",
                LedColourType.None,
                "Dry " + reg.Label() + " Sends"));


            //ScreenQuery Bus Details Funcs
            var screenQueryBusDetailsFuncs = new FunctionGroup(new FunctionGroupId("ScreenQuery" + reg + "BusDetailsFunctions", reg, 1, 0));
            
            // The same count ids are reused here, so the count controls at the swap point show the
            // same values as the navigation panel.
            screenQueryBusDetailsFuncs.AddFunction(numFull);
            screenQueryBusDetailsFuncs.AddFunction(numDry);

            for (var j = 0; j < NumberOfBusesPerPage; j++)
            {
                // Slot j, from 0 to 35, is tied to this type's paging function, so the bus each
                // slot shows depends on the current page.
                var func = new BusPageFunctionGroup(new FunctionGroupId("BDFunctions." + reg, reg, 0, j), pagingFunc);
                screenQueryBusDetailsFuncs.AddFunctionGroup(func);
                // Types without query support still get two empty functions, so each slot keeps
                // six entries and the later four stay aligned with their controls.
                if (PathRegularityConfig.HasQuery(reg))
                {
                    func.AddFunction("Follow.Query", AssignerRegularity.QuerySettings, -1, 0, AssignerFunctionLocation.Decoder);
                    func.AddFunction("QueryHold", AssignerRegularity.QuerySettings, -1, 0, AssignerFunctionLocation.Decoder);
                }
                else
                {
                    func.AddFunction(NoFunctionId);
                    func.AddFunction(NoFunctionId);
                }

                func.AddFunction("PathLabel", AssignerRegularity.QuerySettings, -1, 0, AssignerFunctionLocation.Label);
                func.AddFunction("PathColourLed", AssignerRegularity.QuerySettings, -1, 0, AssignerFunctionLocation.Label);
                func.AddFunction("PathEyeconix", AssignerRegularity.QuerySettings, -1, 0, AssignerFunctionLocation.Label);
                // Named reg + "IndexFormat", matching the per-regular index displays created in
                // BuildIndexingFunctions. For example, Aux gives "AuxIndexFormat".
                func.AddFunction(reg + "IndexFormat", AssignerRegularity.ScreenQuery, 0, -2,
                                 AssignerFunctionLocation.TabletExtendedDisplay);
            }
            // Nested after the six navigation functions, at the place where the placeholder detail
            // group sits under "ScreenQueryFuncs".
            functionGroup.AddFunctionGroup(screenQueryBusDetailsFuncs);
        }

        /// <summary>
        /// Maps a full bus type to its bus-pages ids and path-count ids. Channel, VCA, Stem and
        /// Master have their own cases; Aux and any other value fall to the default, which returns
        /// the aux pair. Example: Stem gives the stem and dry-stem bus-pages ids, numFull is the
        /// max path count for Stem, and numDry is the count for Stem.ToDry(). The bus-pages fields
        /// must be set by BuildPerAssignerHelpers first.
        /// </summary>
        void GetPagingFunctionIds(AssignerRegularity regularity, out FunctionId fullBusId, out FunctionId dryBusId,
                                  out NetworkFunctionId numFull, out NetworkFunctionId numDry)
        {
            switch (regularity)
            {
                case AssignerRegularity.Channel:
                    fullBusId = m_channelBusPagesFunction.Id;
                    dryBusId = m_dryChannelBusPagesFunction.Id;
                    break;
                case AssignerRegularity.Vca:
                    fullBusId = m_vcaBusPagesFunction.Id;
                    dryBusId = NoFunctionId;
                    break;

                case AssignerRegularity.Stem:
                    fullBusId = m_stemBusPagesFunction.Id;
                    dryBusId = m_dryStemBusPagesFunction.Id;
                    break;
                case AssignerRegularity.Master:
                    fullBusId = m_masterBusPagesFunction.Id;
                    dryBusId = m_dryMasterBusPagesFunction.Id;
                    break;
                default:
                    fullBusId = m_auxBusPagesFunction.Id;
                    dryBusId = m_dryAuxBusPagesFunction.Id;
                    break;
            }

            numFull = GroupSharedFunctions.GetMaxPathCountFunctionId(regularity);
            // VCA has no dry type, so its dry count is the empty function instead of a count for a
            // dry regularity.
            numDry = regularity == AssignerRegularity.Vca ? NoFunctionId : 
                GroupSharedFunctions.GetMaxPathCountFunctionId(regularity.ToDry());
        }

        /// <summary>
        /// Builds bus pages, radio selection, index formats and paging functions once for the
        /// class. BuildFunctionGroups needs the fields set here, so it can only produce real groups
        /// after this has run on the same instance.
        /// </summary>
        protected override void BuildHelperFunctions()
        {
            // The flag is set before the builders run, so a failure part way is not retried by a
            // later call.
            if (s_helperFunctionsCreated)
            {
                return;
            }
            s_helperFunctionsCreated = true;

            BuildPerAssignerHelpers();

            BuildBusRoutingFunctions();

            BuildIndexingFunctions();

            BuildBusPagingFunctions();
        }

        /// <summary>
        /// All five use the full page size and ScreenQuery regularity with 0, 0. Each is named per
        /// type, with a ".Range" companion name and its own LED colour.
        /// </summary>
        private void BuildBusPagingFunctions()
        {
            AuxPagingFunction = new PagingFunction("TabletScreenQueryPerAuxPaging", AssignerRegularity.ScreenQuery, 0, 0, "Aux", AssignerRegularity.Aux, "TabletScreenQueryPerAuxPaging.Range", LedColourType.MenuGreen, s_fullBusPageSize, false);
            StemPagingFunction = new PagingFunction("TabletScreenQueryPerStemPaging", AssignerRegularity.ScreenQuery, 0, 0, "Stem", AssignerRegularity.Stem, "TabletScreenQueryPerStemPaging.Range", LedColourType.RoutingBlue, s_fullBusPageSize, false);
            MasterPagingFunction = new PagingFunction("TabletScreenQueryPerMasterPaging", AssignerRegularity.ScreenQuery, 0, 0, "Master", AssignerRegularity.Master, "TabletScreenQueryPerMasterPaging.Range", LedColourType.RoutingRed, s_fullBusPageSize, false);
            ChannelPagingFunction = new PagingFunction("TabletScreenQueryPerChanPaging", AssignerRegularity.ScreenQuery, 0, 0, "Channel", AssignerRegularity.Channel, "TabletScreenQueryPerChanPaging.Range", LedColourType.RoutingRed, s_fullBusPageSize, false);
            VcaPagingFunction = new PagingFunction("TabletScreenQueryPerVcaPaging", AssignerRegularity.ScreenQuery, 0, 0, "Vca", AssignerRegularity.Vca, "TabletScreenQueryPerVcaPaging.Range", LedColourType.MenuMagenta, s_fullBusPageSize, true);
        }

        /// <summary>
        /// Full variants use s_fullBusPageSize and dry ones s_dryBusPageSize, both 36. VCA gets
        /// only a full variant, which matches the NoFunctionId returned for its dry id.
        /// </summary>
        void BuildPerAssignerHelpers()
        {
            m_auxBusPagesFunction = new BusPagesFunction("ScreenQueryBusPages.Aux", AssignerRegularity.ScreenQuery, 0, 0, AssignerRegularity.Aux, s_fullBusPageSize, LedColourType.None);
            m_dryAuxBusPagesFunction = new BusPagesFunction("ScreenQueryBusPages.DryAux", AssignerRegularity.ScreenQuery, 0, 0, AssignerRegularity.DryAux, s_dryBusPageSize, LedColourType.None);

            m_stemBusPagesFunction = new BusPagesFunction("ScreenQueryBusPages.Stem", AssignerRegularity.ScreenQuery, 0, 0, AssignerRegularity.Stem, s_fullBusPageSize, LedColourType.None);
            m_dryStemBusPagesFunction = new BusPagesFunction("ScreenQueryBusPages.DryStem", AssignerRegularity.ScreenQuery, 0, 0, AssignerRegularity.DryStem, s_dryBusPageSize, LedColourType.None);

            m_masterBusPagesFunction = new BusPagesFunction("ScreenQueryBusPages.Master", AssignerRegularity.ScreenQuery, 0, 0, AssignerRegularity.Master, s_fullBusPageSize, LedColourType.None);
            m_dryMasterBusPagesFunction = new BusPagesFunction("ScreenQueryBusPages.DryMaster", AssignerRegularity.ScreenQuery, 0, 0, AssignerRegularity.DryMaster, s_dryBusPageSize, LedColourType.None);

            m_channelBusPagesFunction = new BusPagesFunction("ScreenQueryBusPages.Chan", AssignerRegularity.ScreenQuery, 0, 0, AssignerRegularity.Channel, s_fullBusPageSize, LedColourType.None);
            m_dryChannelBusPagesFunction = new BusPagesFunction("ScreenQueryBusPages.DryChan", AssignerRegularity.ScreenQuery, 0, 0, AssignerRegularity.DryChannel, s_dryBusPageSize, LedColourType.None);

            m_vcaBusPagesFunction = new BusPagesFunction("ScreenQueryBusPages.Vca", AssignerRegularity.ScreenQuery, 0, 0, AssignerRegularity.Vca, s_fullBusPageSize, LedColourType.None);
        }

        void BuildBusRoutingFunctions()
        {
            // A single specifier with System, 1, 0, the same values used by the top-level function
            // group id and by each "ScreenQueryFunctions" group id.
            var swapPointSpecifier = new[]
                {
                   new FunctionGroupSpecifier(AssignerRegularity.System, 1, 0),
                };


            // Links the radio selection to names built elsewhere: the group name is
            // ScreenQueryFunctionGroupName, the slot is "ScreenQuerySwapPoint", and each entry
            // pairs a select function id from BuildFunctionGroups with the "ScreenQueryFunctions"
            // + type group made by CreateScreenQuerySwapFunctions. Renaming any of these means
            // changing both places.
            new RadioGroupSelectionFunctions(AssignerRegularity.ScreenQuery, 0, 0,
                                                    new[]
                                                    {
                                                         ScreenQueryFunctionGroupName
                                                    },
                                                    new[]
                                                    {
                                                        "ScreenQuerySwapPoint"
                                                    },
                                                    swapPointSpecifier,
                                                    new[]
                                                    {
                                                        new RadioGroupSelectionFunctions.FunctionDetails(
                                                            "ScreenQuery_SelectAux",
                                                            new[]
                                                            {
                                                                "Aux"
                                                            },
                                                            new[]
                                                            {
                                                                "ScreenQueryFunctionsAux"
                                                            }),
                                                            new RadioGroupSelectionFunctions.FunctionDetails(
                                                            "ScreenQuery_SelectStem",
                                                            new[]
                                                            {
                                                                "Stem"
                                                            },
                                                            new[]
                                                            {
                                                                "ScreenQueryFunctionsStem"
                                                            }),
                                                            new RadioGroupSelectionFunctions.FunctionDetails(
                                                            "ScreenQuery_SelectMaster",
                                                            new[]
                                                            {
                                                                "Master"
                                                            },
                                                            new[]
                                                            {
                                                                "ScreenQueryFunctionsMaster"
                                                            }),
                                                            new RadioGroupSelectionFunctions.FunctionDetails(
                                                            "ScreenQuery_SelectChannel",
                                                            new[]
                                                            {
                                                                "Channel"
                                                            },
                                                            new[]
                                                            {
                                                                "ScreenQueryFunctionsChannel"
                                                            }),
                                                            new RadioGroupSelectionFunctions.FunctionDetails(
                                                            "ScreenQuery_SelectVca",
                                                            new[]
                                                            {
                                                                "Vca"
                                                            },
                                                            new[]
                                                            {
                                                                "ScreenQueryFunctionsVca"
                                                            })
                                                    },
                                                    LedColourType.MenuGreen);
        }


        /// <summary>
        /// Creates one index display per regular of each type in s_busRegularities, dry types
        /// included. The format pads the number to three digits: regular 7 shows as the label
        /// followed by "007", and regular 123 as "123".
        /// </summary>
        void BuildIndexingFunctions()
        {
            // The number of displays created is the total count of regulars that AllRegulars
            // yields across all nine types.
            foreach (var busRegularity in s_busRegularities)
            {
                foreach (var i in busRegularity.AllRegulars())
                {
                    // The function index is the regular number i, and the name is the type name
                    // plus "IndexFormat". For example, every Aux regular gets an "AuxIndexFormat"
                    // display at its own index.
                    new IndexFormatDisplayFunction(busRegularity.ToString() + "IndexFormat", AssignerRegularity.ScreenQuery, 0, i, busRegularity.Label() + " {0:000}", busRegularity, LedColourType.None);
                }
            }
        }
    }
}
