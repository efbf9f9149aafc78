/*
 * Registers the tablet strip assigner's control groups and function groups with names built from a
 * per-instance prefix. Control groups are built for each instance: per-path strip controls and a
 * selection button, name controls for each mix bus, gain and meter pairs for each bank button and
 * fader, and the path processing, automation and instanced-function controls. Function groups are
 * built in two parts. The per-path selection functions are built for each instance. A large shared
 * set is built once for all instances, behind a static lock and flag, and the instanced functions
 * are built on every call.
 */
using System.Collections.Generic;
using System.Linq;
using PRIRORA.AssignerGroups;
using PRIRORA.GraphicsAssignerLib;
using PRIRORA.NetworkTypes;
using PRIRORA.UIConfig;
using PRIRORA.AssignerLib;

namespace PRIRORA.LiveTabletBridge.AssignerConfig.GroupBuilders {
    internal partial class StripGroups : GroupBuilder {
        /// <summary>
        /// Each of these four regularities gets one aux control group for every number from 1 to
        /// AssignerRegularityHelper.Max of that regularity in BuildAuxControlGroups.
        /// </summary>
        readonly AssignerRegularity[] m_mixRegularities = new AssignerRegularity[] {
                                                            AssignerRegularity.Aux,
                                                            AssignerRegularity.Vca,
                                                            AssignerRegularity.Stem,
                                                            AssignerRegularity.Abvs
                                                            };
        readonly AssignerRegularity[] m_pathProcessingRegularities = new AssignerRegularity[] {
                                                            AssignerRegularity.Aux,
                                                            AssignerRegularity.Stem
                                                            };
        readonly AssignerRegularity[] m_masterRegularities = new AssignerRegularity[] {
                                                            AssignerRegularity.Master,
                                                            AssignerRegularity.DryMaster
                                                            };

        readonly Dictionary<AssignerRegularity, PagingFunction> m_masterPagingFunctions = new Dictionary<AssignerRegularity, PagingFunction>();

        /// <summary>
        /// Added to the front of every control group name and control name built in this file, so
        /// builders with different prefixes register different ids.
        /// </summary>
        string m_instancePrefix;
        /// <summary>
        /// Sets how many fader groups each bank button gets in BuildBankButtonControlGroups,
        /// numbered from 0 to m_numStrips - 1.
        /// </summary>
        int m_numStrips;

        /// <summary>
        /// This flag is static, so it is shared by every StripGroups instance. It is read and set
        /// only while s_functionsBuildingLock is held, which makes the shared function groups build
        /// once rather than once per instance.
        /// </summary>
        static bool s_functionsBuilt;

        BusPagesFunction m_auxBusPagesFunction;
        BusPagesFunction m_vcaBusPagesFunction;
        BusPagesFunction m_stemBusPagesFunction;
        BusPagesFunction m_dryAuxBusPagesFunction;
        BusPagesFunction m_dryStemBusPagesFunction;
        BusPagesFunction m_masterBusPagesFunction;
        BusPagesFunction m_dryMasterBusPagesFunction;
        NetworkFunctionId m_perVcaNumRegularsFunctionId;
        FunctionId m_tabletLockFunctionId;

        const int NumNormalEqBands = 4;
        const int NumMuteGroupsInVcaMgDisplay = 10;
        const int NumVcasInVcaMgDisplay = 36;
        public const string PathProcessingControlGroupName = "TabletPathProcessingControls";
        public const string PathProcessingFunctionGroupName = "TabletPathProcessingFunctions";
        public const string PathProcessingInstancedControlGroupName = "TabletPathProcessingControlsWithInstancedFunctions";
        public const string PathProcessingInstancedFunctionGroupName = "TabletPathProcessingInstancedFunctions";
        static FunctionGroup s_blankFullEQFunctionGroup;

        /// <summary>
        /// Supplies the IsSelected function that BuildFunctionGroups adds to each strip selection
        /// function group, looked up by regularity and regular.
        /// </summary>
        TabletSelectedPathBlock m_tabletSelectionPathBlock;

        #region constructor and stuff
        /// <summary>
        /// Only stores its arguments. All group registration happens later, when the two Build
        /// overrides run.
        /// </summary>
        public StripGroups(string instPrefix, int numStrips, TabletSelectedPathBlock selectionPathBlock) {
            m_instancePrefix = instPrefix;
            m_numStrips = numStrips;
            m_tabletSelectionPathBlock = selectionPathBlock;
        }

        #endregion
        #region Paging Functions

        // ---------- Common Paging Function Properties -----------------------------
        static readonly int s_busPageSize = 12;

        public PagingFunction AuxPagingFunction { get; private set; }
        public PagingFunction StemPagingFunction { get; private set; }
        public PagingFunction MasterPagingFunction { get; private set; }
        public PagingFunction DryMasterPagingFunction { get; private set; }
        /// <summary>
        /// These static properties are shared across instances, unlike the instance properties
        /// above them, because the shared function build runs only once.
        /// </summary>
        public static PagingFunction MasterSinglePagingFunction { get; private set; }
        public static PagingFunction VcaPagingFunction { get; private set; }
        public static PagingFunction MuteGroupDetailViewPagingFunction { get; private set; }

        public BusSelectFunction StemSelectFunction { get; private set; }
        public BusSelectFunction MasterSelectFunction { get; private set; }
        public BusSelectFunction DryMasterSelectFunction { get; private set; }
        public static BusSelectFunction MuteGroupBusSelectFunction { get; private set; }
        #endregion
        #region Format Function Helpers

        /// <summary>
        /// Guards s_functionsBuilt and the shared function build, so two instances building at the
        /// same time cannot both see the flag as false.
        /// </summary>
        static readonly object s_functionsBuildingLock = new object();

        static readonly string s_mgIndexFormatFuncName = "MGIndexFormat";
        static readonly string s_vcaIndexFormatFuncName = "VCAIndexFormat";
        static readonly string s_masterIndexFormatFuncName = "MasterIndexFormat";
        static readonly string s_dryMasterIndexFormatFuncName = "DryMasterIndexFormat";

        /// <summary>
        /// Gives the control count per bus type. Aux and Stem both use s_busPageSize, so each has
        /// 12.
        /// </summary>
        static readonly Dictionary<AssignerRegularity, int> s_numBusControls = new Dictionary<AssignerRegularity, int>() {
                                                                                    { AssignerRegularity.Aux, s_busPageSize },
                                                                                    { AssignerRegularity.Stem, s_busPageSize }
                                                                                };
        /// <summary>
        /// Master control counts come from the full number of regulars for each master type, not
        /// from the bus page size.
        /// </summary>
        static readonly Dictionary<AssignerRegularity, int> s_numMasterControls = new Dictionary<AssignerRegularity, int>() {
                                                                                    { AssignerRegularity.Master, AssignerRegularityHelper.NumRegulars(AssignerRegularity.Master) },
                                                                                    { AssignerRegularity.DryMaster, AssignerRegularityHelper.NumRegulars(AssignerRegularity.DryMaster) }
                                                                                };

        static readonly Dictionary<AssignerRegularity, string> s_busTypeNames = new Dictionary<AssignerRegularity, string>() {
                                                                                    { AssignerRegularity.Aux, "Aux" },
                                                                                    { AssignerRegularity.Stem, "Stem" },
                                                                                    { AssignerRegularity.Master, "Master" },
                                                                                    { AssignerRegularity.DryMaster, "DryMaster" }
                                                                                };
        #endregion
        #region Build Control Groups
        /// <summary>
        /// Implements abstract base class to actually register the groups that have been previously defined.
        /// </summary>
        protected override void BuildControlGroups() {
            BuildStripControlGroups();
            BuildAuxControlGroups();
            BuildBankButtonControlGroups();
            BuildPathProcessingControlGroup();

            // The automation group sits at Automation regularity with regular 0 and index 0. Its
            // one control is bound at regularity X, regular 1.
            ControlGroup automationCG = new ControlGroup(m_instancePrefix + "AutomationControls",
                                                            AssignerRegularity.Automation, 0, 0, AssignerControlLocation.SceneryLeft);
            automationCG.AddControl(m_instancePrefix + "CueListDetails", AssignerRegularity.X, regular: 1);

            // Runs last, after all the per-path, bus, bank, path processing and automation groups
            // above.
            BuildControlsWithInstancedFunctions();
        }

        /// <summary>
        /// Builds one selection group per path specifier, named from the specifier. It holds the
        /// single selected-bar button control.
        /// </summary>
        private void BuildStripSelectionControlGroup(ControlGroupSpecifier specifier) {
            ControlGroup selectionCG = new ControlGroup(specifier.ToControlGroupId(m_instancePrefix + "StripSelectionControls"),
                                                        AssignerControlLocation.SceneryLeft);
            selectionCG.AddControl(m_instancePrefix + "StripControls.SelectedBarButton");
        }

        private void BuildStripControlGroups() {
            // Asks for 12 Path specifiers starting at regular 1, with no padding. Each specifier
            // yields one selection group and one strip group.
            foreach (ControlGroupSpecifier specifier in GetControlGroupSpecifiers(AssignerRegularity.Path, minRegular : 1,
                                                                                    count : 12, padding : 0, index : null)) {
                BuildStripSelectionControlGroup(specifier);
                // The group id takes its regular from the specifier and always uses index 0. All
                // ten controls are bound at Path regularity, so each one follows the regular of
                // its group.
                ControlGroup pathCG = new ControlGroup(new ControlGroupId(m_instancePrefix + "StripControls",
                                                        AssignerRegularity.Path, specifier.Regular, 0),
                                                        AssignerControlLocation.SceneryLeft);
                pathCG.AddControl(m_instancePrefix + "StripControls.PathName", AssignerRegularity.Path);
                pathCG.AddControl(m_instancePrefix + "StripControls.Gain", AssignerRegularity.Path);
                pathCG.AddControl(m_instancePrefix + "StripControls.PathColour", AssignerRegularity.Path);
                pathCG.AddControl(m_instancePrefix + "StripControls.Meter", AssignerRegularity.Path);
                pathCG.AddControl(m_instancePrefix + "StripControls.ChannelType", AssignerRegularity.Path);
                pathCG.AddControl(m_instancePrefix + "StripControls.ChannelNo", AssignerRegularity.Path);
                pathCG.AddControl(m_instancePrefix + "StripControls.Mute", AssignerRegularity.Path);
                pathCG.AddControl(m_instancePrefix + "StripControls.Solo", AssignerRegularity.Path);
                pathCG.AddControl(m_instancePrefix + "StripControls.In", AssignerRegularity.Path);
                pathCG.AddControl(m_instancePrefix + "StripControls.Format", AssignerRegularity.Path);
            }
        }

        private void BuildAuxControlGroups() {
            // The outer loop walks the four mix regularities. The inner loop is inclusive from 1,
            // so Max values of 8 for Aux and 4 for Vca would give groups Aux 1 to 8 and Vca 1 to
            // 4, each holding the same four controls.
            for (int regularityIndex = 0; regularityIndex < m_mixRegularities.Length; ++regularityIndex) {
                for (int auxNumber = 1; auxNumber <= AssignerRegularityHelper.Max(m_mixRegularities[regularityIndex]); ++auxNumber) {
                    ControlGroup auxCG = new ControlGroup(new ControlGroupId(m_instancePrefix + "AuxControls",
                                                                                m_mixRegularities[regularityIndex], auxNumber, 0),
                                                            AssignerControlLocation.SceneryLeft);
                    auxCG.AddControl(m_instancePrefix + "AuxControls.PathName", m_mixRegularities[regularityIndex]);
                    auxCG.AddControl(m_instancePrefix + "AuxControls.PathColour", m_mixRegularities[regularityIndex]);
                    auxCG.AddControl(m_instancePrefix + "AuxControls.ChannelType", m_mixRegularities[regularityIndex]);
                    auxCG.AddControl(m_instancePrefix + "AuxControls.ChannelNo", m_mixRegularities[regularityIndex]);
                }
            }
        }

        private void BuildBankButtonControlGroups() {
            // Buttons count from 1 and faders from 0. With Max(BankButton) = 2 and m_numStrips =
            // 3, this gives six groups named BankControls1Fader0 through BankControls2Fader2.
            // Every id uses Path regularity, regular 1 and index 0, so only the name tells the
            // groups apart.
            for (int buttonIndex = 1; buttonIndex <= AssignerRegularityHelper.Max(AssignerRegularity.BankButton); ++buttonIndex) {
                for (int faderIndex = 0; faderIndex < m_numStrips; ++faderIndex) {
                    ControlGroup bankCG = new ControlGroup(new ControlGroupId(m_instancePrefix + "BankControls"
                                                                + buttonIndex.ToString() + "Fader" + faderIndex.ToString(),
                                                            AssignerRegularity.Path,
                                                            1,
                                                            0),
                                                            AssignerControlLocation.SceneryLeft);
                    bankCG.AddControl(m_instancePrefix + "BankControls" 
                                                        + buttonIndex.ToString() + "Fader" + faderIndex.ToString() + "."
                                                        + "Gain", AssignerRegularity.Path);
                    bankCG.AddControl(m_instancePrefix + "BankControls" 
                                                        + buttonIndex.ToString() + "Fader" + faderIndex.ToString() + "."
                                                        + "Meter", AssignerRegularity.Path);
                }
            }
        }

        /// <summary>
        /// Builds a group id at regularity X, regular 1, with the given index, which defaults to 0.
        /// </summary>
        private ControlGroupId GetControlGroupId(string controlGroupName, int index = 0) {
            return new ControlGroupId(controlGroupName, AssignerRegularity.X, 1, index);
        }
        #endregion

        #region BuildFunctionGroups
        /// <summary>
        /// Implements abstract base class to actually register the groups that have been previously defined.
        /// </summary>
        protected override void BuildFunctionGroups() {
            //strip selection functions
            foreach (FunctionGroupSpecifier specifier in PathRegularityConfig.AllPathRegularities.SelectMany(curRegularity =>
                GetFunctionGroupSpecifiers(curRegularity, minRegular: null, count: null, padding: 0, index: null))) {

                FunctionGroup selectionFG = new FunctionGroup(specifier.ToFunctionGroupId(m_instancePrefix
                                                                                            + "StripSelectionFunctions"));
                selectionFG.AddFunction(m_tabletSelectionPathBlock.GetIsSelectedFunction(specifier.Regularity, specifier.Regular).Id);
            }

            // The first instance to reach this point runs the whole shared build and sets the
            // static properties. Later instances find the flag set and skip to
            // BuildInstancedFunctions.
            lock (s_functionsBuildingLock) {
                if (!s_functionsBuilt) {
                    BuildPerAssignerHelpers();
                    BuildTabletBusPageGroupHelpers();
                    BuildMiscHelperFunctions();
                    BuildBusSelectionFunctions();
                    BuildBusRoutingPanSelectionFunctions();
                    BuildBusPagingFunctions();
                    BuildStripFunctionGroups();
                    BuildAuxFunctionGroups();
                    BuildBankButtonFunctionGroups();
                    BuildPathProcessingFunctionGroup();
                    // The automation function group is placed at Snapshot regularity, regular 0.
                    // Its one function is added at the Global location.
                    FunctionGroup automationFunctions = new FunctionGroup("AutomationFunctions",
                                                                            AssignerRegularity.Snapshot, 0, 0);
                    automationFunctions.AddFunction("Cue Navigator Display", AssignerRegularity.Snapshot, regular:0, index:0,
                                                    location:AssignerFunctionLocation.Global);

                    // The flag is set only after every builder above has returned. If one of them
                    // throws, the flag stays false and the next call runs the whole block again.
                    s_functionsBuilt = true;
                }
                // This call sits outside the flag check, so it runs for every instance, but it
                // still runs while the shared lock is held.
                BuildInstancedFunctions();
            }
        }
        #endregion
    }
}
