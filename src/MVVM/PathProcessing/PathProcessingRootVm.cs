/*
 * Builds the tablet's path-processing screen: one root view model owns the child view models for
 * EQ, dynamics, aux, stems, master, pan, VCA/MG, all-pass/delay and input, plus the channel
 * navigation buttons, labels and per-process bypass switches. The constructor creates and
 * registers every child, and Load then binds each control to its named assigner function under the
 * instance prefix and creates the two selected-path group assigners. Insert A and insert B each
 * have an effect-type model and a slot model; their change events retarget the tablet FX screen
 * only for whichever insert is active. SetFollowsSmallScreen relies on Load having run first.
 */
using System;
using System.Collections.Generic;
using PRIRORA.AssignerGroups;
using PRIRORA.DisplayUtils;
using PRIRORA.Effects.ViewModels;
using PRIRORA.Effects.ViewModels.Other;
using PRIRORA.LiveTabletBridge.AssignerConfig;
using PRIRORA.LiveTabletBridge.MVVM.PathProcessing.Delay;
using PRIRORA.LiveTabletBridge.MVVM.PathProcessing.Effects;
using PRIRORA.NetworkTypes;
using PRIRORA.SmallScreen.Shared.Data.PathDetails;
using PRIRORA.UIFramework;
using PRIRORA.UIFramework.Assigner;
using PRIRORA.UtilsLib;

namespace PRIRORA.LiveTabletBridge.MVVM.PathProcessing
{
	/// <summary>
	/// Root container for one tablet instance; every control name it builds is prefixed with the
	/// instance prefix, so several instances can coexist without their functions colliding.
	/// </summary>
	internal class PathProcessingRootVm : ContainerViewModel
	{
		#region Member Variables
		private TabletSelectedPath m_selectedPath;        
        private TabletSelectedPathGroupAssigner m_tabletSelectedPathGroupAssigner;
        private TabletSelectedPathGroupAssigner m_tabletSelectedPathGroupAssignerForInstancedControls;

        /// <summary>
        /// Insert A's effect-type model; its RackTypeChanged event drives InsertAEffectsRackType
        /// and, when insert A is active, reassigns the FX screen.
        /// </summary>
        private readonly FxDisplayViewModel m_insertAViewModel = new FxDisplayViewModel();
        /// <summary>
        /// Insert A's rack slot model; its slot id decides which FX function group the screen shows
        /// for insert A.
        /// </summary>
        private readonly EffectsRackSlotIdViewModel m_insertASlotViewModel = new EffectsRackSlotIdViewModel();
        public EffectsRackType m_insertAEffectsRackType = EffectsRackType.None;

        private readonly FxDisplayViewModel m_insertBViewModel = new FxDisplayViewModel();
        private readonly EffectsRackSlotIdViewModel m_insertBSlotViewModel = new EffectsRackSlotIdViewModel();
        private EffectsRackType m_insertBEffectsRackType = EffectsRackType.None;

        /// <summary>
        /// Prefix put in front of assigner names and control group ids; the same string is handed
        /// to every child so they share one namespace.
        /// </summary>
        private string m_instancePrefix;

		#endregion

		#region Construction
        public PathProcessingRootVm(string instancePrefix)
		{
            m_instancePrefix = instancePrefix;

            // The selected-path tracker is read only through HasSelectedPath.
            m_selectedPath = new TabletSelectedPath(m_instancePrefix);
            PathFader = new PathFader(m_instancePrefix);
            AddChildren(PathFader);
            
            EqViewModel = new TabletEqVm(m_instancePrefix);
            AddChildren(EqViewModel);

            DynamicsViewModel = new TabletDynamicsVm(m_instancePrefix);
            AddChildren(DynamicsViewModel);

            // The one surface-lock switch is passed to the aux, stem and master children below, so
            // all three see the same lock control, which is bound to the TabletLock function in
            // Load.
            SurfaceLock = new LedSwitchAssignerControlViewModel();
            AddChildren(SurfaceLock);

            AuxViewModel = new TabletAuxVm(m_instancePrefix, SurfaceLock);
            AddChildren(AuxViewModel);

            StemViewModel = new TabletStemVm(m_instancePrefix, SurfaceLock);
            AddChildren(StemViewModel);
            
            MasterViewModel = new TabletMasterVm(m_instancePrefix, SurfaceLock);
            AddChildren(MasterViewModel);

            PanViewModel = new TabletPanVm(m_instancePrefix);
            AddChildren(PanViewModel);

            VcaMgViewModel = new TabletVcaMgVm(m_instancePrefix);
            AddChildren(VcaMgViewModel);

            AllPassAndDelayViewModel = new TabletAllPassAndDelayVm(m_instancePrefix);
            AddChildren(AllPassAndDelayViewModel);

            InputViewModel = new TabletInputVm(m_instancePrefix);
            AddChildren(InputViewModel);

            PrevChan = new LedSwitchAssignerControlViewModel();
            AddChildren(PrevChan);

            NextChan = new LedSwitchAssignerControlViewModel();
            AddChildren(NextChan);

            CurrentChan = new LabelDisplayViewModel();
            AddChildren(CurrentChan);

            CurrentChannelType = new LabelDisplayViewModel();
            AddChildren(CurrentChannelType);

            CurrentChannelDisplay = new LabelDisplayViewModel();
            AddChildren(CurrentChannelDisplay);

            Format = new LabelDisplayViewModel();
            AddChildren(Format);

            PathColour = new LedAssignerControlViewModel();
            AddChildren(PathColour);

            EQIn = new LedSwitchAssignerControlViewModel();
            AddChildren(EQIn);

            FilterIn = new LedSwitchAssignerControlViewModel();
            AddChildren(FilterIn);

            CompIn = new LedSwitchAssignerControlViewModel();
            AddChildren(CompIn);

            GateIn = new LedSwitchAssignerControlViewModel();
            AddChildren(GateIn);

            DelayIn = new LedSwitchAssignerControlViewModel();
            AddChildren(DelayIn);

            AllPassIn = new LedSwitchAssignerControlViewModel();
            AddChildren(AllPassIn);

            InsAIn = new LedSwitchAssignerControlViewModel();
            AddChildren(InsAIn);

            InsBIn = new LedSwitchAssignerControlViewModel();
            AddChildren(InsBIn);

		    Effects = new EffectsContainer();
            AddChildren(Effects);

			// Insert A starts as the active insert and InsertBIsActive keeps its default of false,
			// so events from insert B do not touch the FX screen until SetInsertBIsActive is
			// called.
			InsertAIsActive = true;
            // These handlers are attached after the active flag is set, so the first event from
            // either insert already sees insert A as active.
            m_insertAViewModel.RackTypeChanged += m_selectedFxA_RackTypeChanged;
            m_insertASlotViewModel.EffectsRackSlotIdChanged += m_selectedFxA_SlotChanged;

            m_insertBViewModel.RackTypeChanged += m_selectedFxB_RackTypeChanged;
            m_insertBSlotViewModel.EffectsRackSlotIdChanged += m_selectedFxB_SlotChanged;
        }

        #endregion

        #region Properties
        public TabletEqVm EqViewModel { get; private set; }
        public TabletDynamicsVm DynamicsViewModel { get; private set; }
        public TabletAuxVm AuxViewModel { get; private set; }
        public TabletStemVm StemViewModel { get; private set; }
        public TabletMasterVm MasterViewModel { get; private set; }
        public TabletPanVm PanViewModel { get; private set; }
        public TabletVcaMgVm VcaMgViewModel { get; private set; }
        public TabletAllPassAndDelayVm AllPassAndDelayViewModel { get; private set; }
        public TabletInputVm InputViewModel { get; private set; }

        public LedSwitchAssignerControlViewModel PrevChan { get; private set; }
        public LedSwitchAssignerControlViewModel NextChan { get; private set; }
        public LabelDisplayViewModel CurrentChan { get; private set; }
        public LabelDisplayViewModel CurrentChannelType { get; private set; }
        public LabelDisplayViewModel CurrentChannelDisplay { get; private set; }
        public LabelDisplayViewModel Format { get; private set; }
        public LedAssignerControlViewModel PathColour { get; private set; }

        public PathFader PathFader { get; private set; }

        public LedSwitchAssignerControlViewModel EQIn { get; private set; }
        public LedSwitchAssignerControlViewModel FilterIn { get; private set; }
        public LedSwitchAssignerControlViewModel CompIn { get; private set; }
        public LedSwitchAssignerControlViewModel GateIn { get; private set; }
        public LedSwitchAssignerControlViewModel DelayIn { get; private set; }
        public LedSwitchAssignerControlViewModel AllPassIn { get; private set; }
        public LedSwitchAssignerControlViewModel InsAIn { get; private set; }
        public LedSwitchAssignerControlViewModel InsBIn { get; private set; }

        private LedSwitchAssignerControlViewModel SurfaceLock { get; set; }

        public EffectsContainer Effects { get; private set; }

        public bool InsertAIsActive { get; private set; }
        public bool InsertBIsActive { get; private set; }

        /// <summary>
        /// Raises a change notification only when the value actually changes; setting the same rack
        /// type twice is silent.
        /// </summary>
        public EffectsRackType InsertAEffectsRackType { 
            get { return m_insertAEffectsRackType; }
            set {
                if(m_insertAEffectsRackType == value) {
                    return;
                }
                m_insertAEffectsRackType = value;
                OnPropertyChanged("InsertAEffectsRackType");
            }
        }
        public EffectsRackType InsertBEffectsRackType { 
            get { return m_insertBEffectsRackType; }
            set {
                if(m_insertBEffectsRackType == value) {
                    return;
                }
                m_insertBEffectsRackType = value;
                OnPropertyChanged("InsertBEffectsRackType");
            }
        }
        #endregion // Properties

        /// <summary>
        /// True when the internal selected-path tracker holds a valid path; it does not consult the
        /// group assigners created in Load.
        /// </summary>
        public bool HasSelectedPath()
        {
           return m_selectedPath.HasValidPath();
        }

        #region IDataModel Members
        public override void Load()
		{
            base.Load();

			// This defines the maximum range of functions supported by this root view model
			AssignerScope scope = new AssignerScope {
                Regularity = AssignerRegularity.Network,
                Regular = AssignerRegularityHelper.Min(AssignerRegularity.Network),
                NamePrefix = m_instancePrefix
            };
	        using(scope) {
	            // The effects container and both inserts' models are loaded inside the same
	            // prefixed Network scope, so their function names resolve under this instance.
	            scope.Load(Effects);

				m_insertAViewModel.BuildAssignerControl(scope, @"InsertA.SelectedFX");
				m_insertASlotViewModel.BuildAssignerControl (scope, @"InsertASlot");

				m_insertBViewModel.BuildAssignerControl(scope, @"InsertB.SelectedFX");
				m_insertBSlotViewModel.BuildAssignerControl(scope, @"InsertBSlot");

                // Binds the shared lock switch, the same object held by the aux, stem and master
                // children.
                scope.BuildAssignerControl(SurfaceLock, @"TabletLock");

                // Each pair maps a control to its function name inside the scope; the bypass
                // switches use the ".PressButton" function of each bypass.
                scope.BuildAssignerControls(new Dictionary<IBuildsAssignerControl, string>() {
                    {PrevChan, @"PrevChan"},
                    {NextChan, @"NextChan"},
                    {CurrentChan, @"ChannelName"},
                    {CurrentChannelType, @"SelectedChannelType"},
                    {CurrentChannelDisplay, @"SelectedChannelDisplay"},
                    {Format, @"Format"},
                    {PathColour, @"PathColour"},
                    {EQIn, @"BypassEQ.PressButton"},
                    {FilterIn, @"BypassFilter.PressButton"},
                    {CompIn, @"BypassComp.PressButton"},
                    {GateIn, @"BypassGate.PressButton"},
                    {DelayIn, @"BypassDelay.PressButton"},
                    {AllPassIn, @"BypassAllPass.PressButton"},
					{InsAIn, @"InsertAInButton"},
		            {InsBIn, @"InsertBInButton"}
                });
			}      

            // Group id tied to the small screen's selected path; both assigners below receive it
            // along with the prefixed tablet path id, so both follow the same selected path.
            var tabletSelectedPathGroupId = new NetworkFunctionId("SmallScreenSelectedPath", AssignerRegularity.Setup, 0, 0, AssignerFunctionLocation.SmallScreen);

            var tabletSelectedPath = new NetworkFunctionId(m_instancePrefix + "TabletSelectedPath", 
                AssignerRegularity.AssignerRegularityPhysicalControl, 
                0, 
                0, 
                AssignerFunctionLocation.Undefined);

            // Assigner for the shared path-processing function group, named under the fixed
            // "TabletPathProcessingFunctions" group.
            m_tabletSelectedPathGroupAssigner = new TabletSelectedPathGroupAssigner(
                m_instancePrefix + "TabletPathProcessingControls", 
                AssignerRegularity.X, 1, 
                "TabletPathProcessingFunctions", 
                "Overview", 
                tabletSelectedPath, 
                tabletSelectedPathGroupId);

            // Second assigner for functions that exist per instance, so its function group name
            // also carries the instance prefix.
            m_tabletSelectedPathGroupAssignerForInstancedControls = new TabletSelectedPathGroupAssigner(
                m_instancePrefix + "TabletPathProcessingControlsWithInstancedFunctions",
                AssignerRegularity.X, 1,
                m_instancePrefix + "TabletPathProcessingInstancedFunctions",
                "Overview",
                tabletSelectedPath,
                tabletSelectedPathGroupId);
		}

        /// <summary>
        /// Both assigners are created only in Load, so calling this before Load dereferences null
        /// fields; it always switches both assigners together so shared and instanced controls
        /// follow the same source.
        /// </summary>
        public void SetFollowsSmallScreen(bool shouldFollowSmallScreen)
        {
            m_tabletSelectedPathGroupAssigner.SetShouldFollowSmallScreen(shouldFollowSmallScreen);
            m_tabletSelectedPathGroupAssignerForInstancedControls.SetShouldFollowSmallScreen(shouldFollowSmallScreen);
        }

        #endregion

        /// <summary>
        /// Stores the new rack type, then reassigns the screen from the slot model rather than from
        /// the effect argument, because the screen assignment is keyed on the slot id.
        /// </summary>
        private void m_selectedFxA_RackTypeChanged(RackEffect rackEffect)
        {
            InsertAEffectsRackType = rackEffect.RackType;

            if (InsertAIsActive)
            {
                OnSelectedEffectChanged(m_insertASlotViewModel);
			}
        }

        /// <summary>
        /// A slot change on an inactive insert is ignored; the screen picks it up later when that
        /// insert is made active.
        /// </summary>
        private void m_selectedFxA_SlotChanged(object obj, EventArgs args)
        {
            if (InsertAIsActive)
            {
                OnSelectedEffectChanged(m_insertASlotViewModel);
            }
        }

        private void m_selectedFxB_RackTypeChanged(RackEffect rackEffect)
        {
            InsertBEffectsRackType = rackEffect.RackType;

            if (InsertBIsActive)
            {
                OnSelectedEffectChanged(m_insertBSlotViewModel);
            }
        }

        private void m_selectedFxB_SlotChanged(object obj, EventArgs args)
        {
            if (InsertBIsActive)
            {
                OnSelectedEffectChanged(m_insertBSlotViewModel);
            }
        }

        /// <summary>
        /// Only a TABLET_FX_FUNCTION-regularity slot id names a real effect, and its Regular value picks the
        /// FX function group. Any other value, including a null model or null id, clears the screen
        /// assignment.
        /// </summary>
        private void OnSelectedEffectChanged(EffectsRackSlotIdViewModel slotModel)
        {
            // For example a slot id with TABLET_FX_FUNCTION regularity and Regular 3 assigns the
            // prefixed TabletFXScreen group to TabletFXFunctions group 3 at index 0.
            if(slotModel != null && slotModel.EffectsRackSlotId != null && slotModel.EffectsRackSlotId.Regularity == AssignerRegularity.TABLET_FX_FUNCTION) { 

                // The graph should correspond to the inserted effect
                // So set the small screen to assign to Instanced FX and the inserted effect to
                Singleton<GroupManager>.Instance.Assign(
                    new ControlGroupId(m_instancePrefix + "TabletFXScreen", AssignerRegularity.PREVIEW_AND_PATCH, 1, 0),
                    new FunctionGroupId("TabletFXFunctions", AssignerRegularity.TABLET_FX_FUNCTION, slotModel.EffectsRackSlotId.Regular, 0));

            }
            else {
                // If we are unassigned, clear the assignment so controls (like bypasses) can display NONE instead of ACTIVE
                Singleton<GroupManager>.Instance.AssignNoFunctions(
                    new ControlGroupId(m_instancePrefix + "TabletFXScreen", AssignerRegularity.PREVIEW_AND_PATCH, 1, 0));
            }  
        }

        /// <summary>
        /// The two active flags are kept mutually exclusive; the screen is retargeted at once from
        /// insert A's current slot, so switching does not wait for a later slot or rack-type event.
        /// </summary>
        public void SetInsertAIsActive()
        {
            InsertAIsActive = true;
            InsertBIsActive = false;
            OnSelectedEffectChanged(m_insertASlotViewModel);
        }

        /// <summary>
        /// Mirror of SetInsertAIsActive: insert A's events stop reaching the screen and insert B's
        /// current slot is applied immediately.
        /// </summary>
        public void SetInsertBIsActive()
        {
            InsertAIsActive = false;
            InsertBIsActive = true;
            OnSelectedEffectChanged(m_insertBSlotViewModel);
        }
    }

}
