/*
 * Drives the tablet's path-selection LEDs and shares live query results between tablet views.
 * TabletSelectedPathBlock owns one TabletPathSelectFunction per layerable path and one assigner
 * control that carries the current selection as a regularity/regular pair. Taps on a function go
 * through function_OnSelect and are broadcast on that control, and selections arriving on the
 * control light the matching function. TabletQueryBlockManager keeps one QueryBlock per
 * configuration, passes its results to every registered callback, and refreshes routes once a
 * console configuration finishes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using PRIRORA.AssignerLib;
using PRIRORA.FrontPanel.Shared.Query;
using PRIRORA.GraphicsAssignerLib.Query;
using PRIRORA.NetworkTypes;
using PRIRORA.Severity;
using PRIRORA.UIConfig;
using PRIRORA.UtilsLib;
using PRIRORA.ViewModel.ConsoleConfig;

namespace PRIRORA.LiveTabletBridge
{
	/// <summary>
	/// This is the LED function for one path, and it does not change its own selection without
	/// first asking its owning TabletSelectedPathBlock.
	/// </summary>
	public class TabletPathSelectFunction : AssignerFunction
	{
		private readonly TabletSelectedPathBlock m_tabletPathBlock;
		private bool m_selected;
		public TabletPathSelectFunction(string name, AssignerRegularity regularity, int regular, int index,
			TabletSelectedPathBlock tabletPathBlock, bool selected = false, LedColourType baseColour = LedColourType.BlueLedColour)
			: base(name, regularity, regular, 0, DisplayAs.Led, selected ? LedValueEventArgs.On : LedValueEventArgs.Off, baseColour: baseColour)
		{
			m_tabletPathBlock = tabletPathBlock;
			m_selected = false;

			AddLegends("Sel", "Select");
		}

		/// <summary>
		/// Tap toggles, Press selects and Released deselects, so a held switch acts momentarily;
		/// events that are not switch events are ignored.
		/// </summary>
		protected override void Input(ValueEventArgs e)
		{
			SwitchValueEventArgs switchEvent = e as SwitchValueEventArgs;
			if (switchEvent == null)
				return;
			switch (switchEvent.SwitchValue)
			{
				case SwitchEventType.Tap:
					InputSelect(!Selected);
					break;
				case SwitchEventType.Press:
					InputSelect(true);
					break;
				case SwitchEventType.Released:
					InputSelect(false);
					break;
			}
		}

		/// <summary>
		/// Returns true only when the state actually changes. The block is told before the LED
		/// updates, so its broadcast goes out first. In the block shown, function_OnSelect always
		/// returns true.
		/// </summary>
		public bool InputSelect(bool selected)
		{
			if (Selected == selected)
				return false;
			
			// Prod the collection of functions that may or may not decide to let us be selected at this time
			if (m_tabletPathBlock.function_OnSelect(this, selected))
			{
				Selected = selected;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Setting this directly updates the LED but bypasses the block. The block itself uses this
		/// setter to deselect, which avoids re-entering function_OnSelect.
		/// </summary>
		public bool Selected
		{
			get { return m_selected; }
			set
			{
				if (value == m_selected)
					return;
				m_selected = value;
				SendToDisplays(value ? LedValueEventArgs.On : LedValueEventArgs.Off);
			}
		}
	}

  /// <summary>
  /// Construction assigns a control that reports console-configuration progress, so routes get
  /// refreshed after each configuration completes.
  /// </summary>
  public class TabletQueryBlockManager : Singleton<TabletQueryBlockManager>
  {
    public TabletQueryBlockManager()
    {
      m_configInProgressAssignerControl = new ConsoleConfigInProgressAssignerControl("LiveTab_");
      m_configInProgressAssignerControl.ConsoleConfigStatusChanged += OnConsoleConfigStatusChanged;
      Assigner.TheAssigner.AssignByName(m_configInProgressAssignerControl, "Console Config In Progress", AssignerRegularity.Global, 0, 0, AssignerFunctionLocation.Surface);
    }

    private readonly ConsoleConfigInProgressAssignerControl m_configInProgressAssignerControl;
    private readonly Dictionary<RegularAndRegularity, QueryBlockSet> m_queryBlocks = new Dictionary<RegularAndRegularity, QueryBlockSet>();

    private void OnConsoleConfigStatusChanged(object sender, ConsoleConfigInProgressAssignerControl.ConsoleConfigInProgressEventArgs consoleConfigInProgressEventArgs)
    {
      // Only the move out of configuration triggers a refresh; the start of a configuration is
      // ignored.
      if (!consoleConfigInProgressEventArgs.InProgress)
      {
        foreach (var qbSet in m_queryBlocks)
        {
          qbSet.Value.RefreshRoutes();
        }
      }
    }

    /// <summary>
    /// Requests for the same configuration share one QueryBlockSet, so a second request adds a
    /// callback instead of starting another query.
    /// </summary>
    public void RequestQueryBlockUpdates(RegularAndRegularity configuration,
    QueryBlock.OnQueryResultUpdate callback)
    {
      if (m_queryBlocks.ContainsKey(configuration))
      {
        m_queryBlocks[configuration].AddNewCallback(callback);
      }
      else
      {
        var queryBlockSet = new QueryBlockSet(configuration);
        queryBlockSet.AddNewCallback(callback);
        m_queryBlocks.Add(configuration, queryBlockSet);
      }
    }

    /// <summary>
    /// Wraps one running query and caches its latest result for late subscribers.
    /// </summary>
    private class QueryBlockSet
    {
      private readonly QueryBlock m_queryBlock;
      private readonly RegularAndRegularity m_configuration;
      private readonly List<QueryBlock.OnQueryResultUpdate> m_callbacks = new List<QueryBlock.OnQueryResultUpdate>();

      public QueryBlockSet(RegularAndRegularity configuration)
      {
        m_queryBlock = new QueryBlock();

        m_configuration = configuration;
        m_queryBlock.Query(m_configuration, OnUpdateResult);
      }

      /// <summary>
      /// Null until the first result arrives.
      /// </summary>
      private QueryResult m_queryResult;

      public void OnUpdateResult(QueryResult queryResultUpdate)
      {
        m_queryResult = queryResultUpdate;

        foreach(var callback in m_callbacks)
        {
          callback.Invoke(queryResultUpdate);
        }
      }

      /// <summary>
      /// A late subscriber gets the cached result at once instead of waiting for the next update;
      /// before the first result it simply waits.
      /// </summary>
      public void AddNewCallback(QueryBlock.OnQueryResultUpdate newCallback)
      {
        if (m_queryResult != null)
        {
          newCallback(m_queryResult);
        }

        m_callbacks.Add(newCallback);
      }

      public void RefreshRoutes()
      {
        m_queryBlock.RefreshRoutes();
      }
    }
  }

  /// <summary>
  /// The keys of m_isSelectedFunctionsNew cover every regular of every layerable path regularity
  /// and are built once in the constructor. m_currentSelected is the single lit function, or null.
  /// </summary>
  public class TabletSelectedPathBlock
	{
		readonly AutoEventAssignerControl m_selectionBlockCtrl;

		private TabletPathSelectFunction m_currentSelected;

		private readonly string m_instancePrefix;
    private static readonly SeverityTraceSource s_trace = new SeverityTraceSource("TabletSelectedPathBlock");

		readonly Dictionary<RegularAndRegularity, TabletPathSelectFunction> m_isSelectedFunctionsNew
			= new Dictionary<RegularAndRegularity, TabletPathSelectFunction>();

		public TabletSelectedPathBlock(string instancePrefix)
		{
			m_instancePrefix = instancePrefix;
			
			foreach (var regularity in PathRegularityConfig.AllLayerablePathRegularities)
			{
				foreach (int regular in regularity.AllRegulars())
				{
					m_isSelectedFunctionsNew[new RegularAndRegularity(regularity, regular)] =
						BuildIsSelectedFunctionNew(regularity, regular);
				}
			}

			m_selectionBlockCtrl = new AutoEventAssignerControl(instancePrefix + "TabletSelectedPathBlockCtrl", AssignerRegularity.Path, 0, 0);
			m_selectionBlockCtrl.DisplayChanged += selectionBlockCtrl_DisplayChanged;

			m_selectionBlockCtrl.PrepareChanged += m_selectionBlockCtrl_PrepareChanged;

			Assigner.TheAssigner.AssignByName(m_selectionBlockCtrl, instancePrefix + "TabletSelectedPath", AssignerRegularity.AssignerRegularityPhysicalControl, 0, 0, AssignerFunctionLocation.Logical);
		}

    // Switches the selection source between this block's own selected path and the small screen's selected path.
    public void SwitchSelectedPathBase(bool followsSmallScreen)
    {
      // Update the assignment to the function to follow the small screen.
      NetworkFunctionId fn;
      if (followsSmallScreen)
      {
        // We need to ensure nothing is currently selected, since it might
        // no longer be selected, following the small screen and therefore won't update this display
        if (m_currentSelected != null)
        {
          m_currentSelected.Selected = false;
          m_currentSelected = null;
        }

        fn = new NetworkFunctionId("SmallScreenSelectedPath", AssignerRegularity.Setup, 0, 0, AssignerFunctionLocation.Popup);
      }
      else
      {
        fn = new NetworkFunctionId(m_instancePrefix + "TabletSelectedPath", AssignerRegularity.AssignerRegularityPhysicalControl, 0, 0, AssignerFunctionLocation.Logical);
      }

      // The same control object is reassigned, so its DisplayChanged and PrepareChanged handlers
      // stay attached.
      Assigner.TheAssigner.AssignByName(m_selectionBlockCtrl, fn.Name, fn.Regularity, fn.Regular, fn.Index,
        fn.Location);
    }

    /// <summary>
    /// Re-sends the current selection on the control when it is prepared; nothing is sent while
    /// nothing is selected.
    /// </summary>
    void m_selectionBlockCtrl_PrepareChanged(object sender, PrepareEventArgs e)
		{
			if (m_currentSelected != null)
			{
				m_selectionBlockCtrl.Send(new RegularityRegularValueEventArgs(m_currentSelected.Regularity,
				                                                              m_currentSelected.Regular));
			}
		}

		void selectionBlockCtrl_DisplayChanged(object sender, ValueEventArgs e)
		{
			// Find the new selection and set as selected
			RegularityRegularValueEventArgs display = e as RegularityRegularValueEventArgs;
			if (display == null) return;
			//if selected regularity is none then we deselect current, otherwise we select it
			if (display.Regularity == AssignerRegularity.None)
			{
				if (m_currentSelected != null)
				{
					m_currentSelected.Selected = false;
					m_currentSelected = null;
				}
			}
			else
			{
        // An unknown pair logs an error and returns null, which leaves the current selection
        // untouched.
        TabletPathSelectFunction newlySelected = GetIsSelectedFunction(display.Regularity, display.Regular);
				if (newlySelected == null)
					return;
				// The new function is lit before the old one is cleared; selecting the function
				// that is already current just leaves it lit.
				newlySelected.Selected = true;
				if (m_currentSelected != newlySelected)
				{
					if (m_currentSelected != null)
						m_currentSelected.Selected = false;
					m_currentSelected = newlySelected;
				}
			}
		}

		// Gets the 'IsSelected' function that will light up to indicate the current selection
		public TabletPathSelectFunction GetIsSelectedFunction(AssignerRegularity regularity, int regular)
		{
			TabletPathSelectFunction func;
			if (!m_isSelectedFunctionsNew.TryGetValue(new RegularAndRegularity(regularity, regular), out func))
			{
        s_trace.TraceEvent(TraceEventType.Error, 0, "No Selected Function exists for {0} {1}.", regularity, regular);
			}
			return func;
		}


		/// <summary>
		/// Every function gets the same name and index 0 and differs only by regularity and
		/// regular.
		/// </summary>
		TabletPathSelectFunction BuildIsSelectedFunctionNew(AssignerRegularity pathRegularity, int pathRegular)
		{
			return new TabletPathSelectFunction(
				name:m_instancePrefix + "IsTabletSelectedPath",
				regularity:pathRegularity,
				regular:pathRegular,
				index:0,
				tabletPathBlock:this,
				selected:false,
				baseColour:LedColourType.BlueLedColour);
		}

		// Function got tapped - select it
		public bool function_OnSelect(TabletPathSelectFunction function, bool selected)
		{
			// m_currentSelected moves to the new function before the old one is cleared, and the
			// selection is broadcast even when the function was already current.
			if (selected)
			{
				if (m_currentSelected != function)
				{
					TabletPathSelectFunction deselect = m_currentSelected;
					m_currentSelected = function;
					if (deselect != null)
						deselect.Selected = false;
				}
				// Broadcast the current selection
				m_selectionBlockCtrl.Send(new RegularityRegularValueEventArgs(function.Regularity, function.Regular));
			}
			else
			{
				// Deselecting a function that is not current changes nothing and broadcasts
				// nothing; releasing the current one broadcasts None with regular 0.
				if (m_currentSelected == function)
				{
					m_currentSelected = null;
					// Broadcast noone is selected
					m_selectionBlockCtrl.Send(new RegularityRegularValueEventArgs(AssignerRegularity.None, 0));
				}
			}
			// The block never vetoes a selection here.
			return true;
		}
	}
}
