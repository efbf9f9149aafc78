/*
 * Builds assigner groups for two phase-scope effects placed on the bridged panel: a control group
 * for the jellyfish scope, a function group tied to EffectsRackType.JellyfishPhaseScope, and a
 * control group for the Lissajous scope. Each control-group builder joins the caller's prefix to a
 * fixed instance name, derives the group id from that name through the specifier, and prefixes
 * every dotted control path with it. The groups are assembled by fluent AddControl and AddFunction
 * chains. Both jellyfish builders end with a loop over leg indices 0 to 7, so eight leg-select
 * entries come last in each.
 */
using PRIRORA.AssignerGroups;
using PRIRORA.GraphicsAssignerLib;
using PRIRORA.NetworkTypes;

namespace PRIRORA.LiveTabletBridge.AssignerConfig {
    public partial class TabletEffectsGroups : GroupBuilder {
        /// <summary>
        /// Returns a bridged-panel control group holding 32 control paths: 24 fixed names from the
        /// chain followed by eight leg-select buttons from the loop.
        /// </summary>
        private static ControlGroup BuildJellyfishPhaseScopeControlGroup(ControlGroupSpecifier groupSpec, string tabletInstancePrefix) {
            // The prefix is prepended to the instance name with no separator, so a prefix of
            // "Tab1" yields "Tab1FxJellyfishPhaseScope" and paths such as
            // "Tab1FxJellyfishPhaseScope.BasicPanel.ReferenceBar"; an empty prefix leaves just
            // "FxJellyfishPhaseScope".
            string tabletInstanceName = tabletInstancePrefix + "FxJellyfishPhaseScope";

            // The chain's result is kept in a local rather than returned at once, because the
            // leg-select controls are added by the loop below before the group is handed back.
            ControlGroup controlGroup = new ControlGroup(groupSpec.ToControlGroupId(tabletInstanceName), AssignerControlLocation.BridgedPanel)
              .AddControl(tabletInstanceName + ".BasicPanel.ReferenceBar")
              .AddControl(tabletInstanceName + ".BasicPanel.ReferenceDisplay")
              .AddControl(tabletInstanceName + ".BasicPanel.CorrelationMeter")
              .AddControl(tabletInstanceName + ".TabPhaseMeter")
              .AddControl(tabletInstanceName + ".TabPhaseChannelMeter")
              .AddControl(tabletInstanceName + ".TabletSignalMeterType")
              .AddControl(tabletInstanceName + ".TabletSignalMeterPeakHoldTime")
              .AddControl(tabletInstanceName + ".TabletLeqIntegration")
              .AddControl(tabletInstanceName + ".PeakHoldReset")
              .AddControl(tabletInstanceName + ".LeqReset")
              .AddControl(tabletInstanceName + ".LeqMeterDisplay")
              .AddControl(tabletInstanceName + ".BasicPanel.LeqMeter")
              .AddControl(tabletInstanceName + ".BasicPanel.MeterTypeInput")
              .AddControl(tabletInstanceName + ".BasicPanel.PeakHoldTimeInput")
              .AddControl(tabletInstanceName + ".BasicPanel.LeqIntegrationInput")
              .AddControl(tabletInstanceName + ".BasicPanel.ReferenceMarker")
              .AddControl(tabletInstanceName + ".BasicPanel.SignalMeter")
              .AddControl(tabletInstanceName + ".BasicPanel.SignalMeterAttack")
              .AddControl(tabletInstanceName + ".BasicPanel.SignalMeterRelease")
              .AddControl(tabletInstanceName + ".BasicPanel.SignalMeterReference")
              .AddControl(tabletInstanceName + ".BasicPanel.SignalMeterType")
              .AddControl(tabletInstanceName + ".BasicPanel.SignalMeterPeakHoldTime")
              .AddControl(tabletInstanceName + ".JellyfishGraph.Graph")
              .AddControl(tabletInstanceName + ".JellyfishGraph.Zoom");

            // Leg buttons are numbered 0 through 7, so this adds exactly eight controls after the
            // fixed ones.
            for (int legId = 0; legId < 8; legId++) {
                // The index is appended as plain decimal text, giving names from
                // "...JellyfishGraph.LegSelectButton0" to "...LegSelectButton7".
                controlGroup.AddControl(tabletInstanceName + ".JellyfishGraph.LegSelectButton" + legId.ToString());
            }

            // The returned group holds the chained controls first and the leg buttons after them,
            // in ascending index order.
            return controlGroup;
        }

        /// <summary>
        /// Unlike the control builders, this takes no prefix: the function group id comes from the
        /// fixed name "FxJellyfishPhaseScopeFunctions" through the specifier, so it does not vary
        /// with the tablet instance.
        /// </summary>
        private static FunctionGroup BuildJellyfishPhaseScopeFunctionGroup(FunctionGroupSpecifier groupSpec) {
            // The group is created as an EffectFunctionGroup bound to
            // EffectsRackType.JellyfishPhaseScope with null as its third argument, then held
            // through the FunctionGroup type so the loop below can keep adding to it. Every entry
            // in the chain is discrete, uses 0 for both numeric arguments and sits on the bridged
            // panel; the chain adds 24 entries, several of them under the same function name.
            FunctionGroup functionGroup = new EffectFunctionGroup(groupSpec.ToFunctionGroupId("FxJellyfishPhaseScopeFunctions"), EffectsRackType.JellyfishPhaseScope, null)
              .AddFunction("JellyfishPhaseScopeReference", AssignerRegularity.Discrete, 0, 0, AssignerFunctionLocation.BridgedPanel)
              .AddFunction("JellyfishPhaseScopeReference", AssignerRegularity.Discrete, 0, 0, AssignerFunctionLocation.BridgedPanel)
              .AddFunction("JellyfishPhaseScopeCorrelationMeter", AssignerRegularity.Discrete, 0, 0, AssignerFunctionLocation.BridgedPanel)
              .AddFunction("JellyfishPhaseScopeCorrelationMeter", AssignerRegularity.Discrete, 0, 0, AssignerFunctionLocation.BridgedPanel)
              .AddFunction("JellyfishPhaseScopeSignalMeter", AssignerRegularity.Discrete, 0, 0, AssignerFunctionLocation.BridgedPanel)
              .AddFunction("JellyfishPhaseScopeMeterType", AssignerRegularity.Discrete, 0, 0, AssignerFunctionLocation.BridgedPanel)
              .AddFunction("JellyfishPhaseScopePeakHoldTime", AssignerRegularity.Discrete, 0, 0, AssignerFunctionLocation.BridgedPanel)
              .AddFunction("JellyfishPhaseScopeLeqIntegration", AssignerRegularity.Discrete, 0, 0, AssignerFunctionLocation.BridgedPanel)
              .AddFunction("JellyfishPhaseScopePeakHoldReset", AssignerRegularity.Discrete, 0, 0, AssignerFunctionLocation.BridgedPanel)
              .AddFunction("JellyfishPhaseScopeLeqReset", AssignerRegularity.Discrete, 0, 0, AssignerFunctionLocation.BridgedPanel)
              .AddFunction("JellyfishPhaseScopeLeqMeter", AssignerRegularity.Discrete, 0, 0, AssignerFunctionLocation.BridgedPanel)
              .AddFunction("JellyfishPhaseScopeLeqMeter", AssignerRegularity.Discrete, 0, 0, AssignerFunctionLocation.BridgedPanel)
              .AddFunction("JellyfishPhaseScopeMeterType", AssignerRegularity.Discrete, 0, 0, AssignerFunctionLocation.BridgedPanel)
              .AddFunction("JellyfishPhaseScopePeakHoldTime", AssignerRegularity.Discrete, 0, 0, AssignerFunctionLocation.BridgedPanel)
              .AddFunction("JellyfishPhaseScopeLeqIntegration", AssignerRegularity.Discrete, 0, 0, AssignerFunctionLocation.BridgedPanel)
              .AddFunction("JellyfishPhaseScopeReference", AssignerRegularity.Discrete, 0, 0, AssignerFunctionLocation.BridgedPanel)
              .AddFunction("JellyfishPhaseScopeSignalMeter", AssignerRegularity.Discrete, 0, 0, AssignerFunctionLocation.BridgedPanel)
              .AddFunction("JellyfishPhaseScopeAttackRate", AssignerRegularity.Discrete, 0, 0, AssignerFunctionLocation.BridgedPanel)
              .AddFunction("JellyfishPhaseScopeReleaseRate", AssignerRegularity.Discrete, 0, 0, AssignerFunctionLocation.BridgedPanel)
              .AddFunction("JellyfishPhaseScopeReference", AssignerRegularity.Discrete, 0, 0, AssignerFunctionLocation.BridgedPanel)
              .AddFunction("JellyfishPhaseScopeMeterType", AssignerRegularity.Discrete, 0, 0, AssignerFunctionLocation.BridgedPanel)
              .AddFunction("JellyfishPhaseScopePeakHoldTime", AssignerRegularity.Discrete, 0, 0, AssignerFunctionLocation.BridgedPanel)
              .AddFunction("JellyfishPhaseScopeGraph", AssignerRegularity.Discrete, 0, 0, AssignerFunctionLocation.BridgedPanel)
              .AddFunction("JellyfishPhaseScopeZoom", AssignerRegularity.Discrete, 0, 0, AssignerFunctionLocation.BridgedPanel);

            // Adds eight more entries, giving 32 in total, the same count as the jellyfish control
            // group.
            for (int legId = 0; legId < 8; legId++) {
                // All eight entries share the name "JellyfishPhaseScopeLegSelect" and differ only
                // in the fourth argument, which carries legId (0 to 7) where the chained entries
                // pass 0.
                functionGroup.AddFunction("JellyfishPhaseScopeLegSelect", AssignerRegularity.Discrete, 0, legId, AssignerFunctionLocation.BridgedPanel);
            }

            return functionGroup;
        }

        /// <summary>
        /// Builds the Lissajous counterpart of the jellyfish control group: the same 22 BasicPanel,
        /// tab, meter and reset paths, then the LissajousGraph graph and zoom, the Y and X
        /// phase-invert controls and a ZoomBar, for 27 controls in all. There is no leg loop.
        /// </summary>
        private static ControlGroup BuildLissajousPhaseScopeControlGroup(ControlGroupSpecifier groupSpec, string tabletInstancePrefix) {
            string tabletInstanceName = tabletInstancePrefix + "FxLissajousPhaseScope";

            // Nothing is added after the chain, so its result is returned directly instead of
            // being kept in a local first.
            return new ControlGroup(groupSpec.ToControlGroupId(tabletInstanceName), AssignerControlLocation.BridgedPanel)
              .AddControl(tabletInstanceName + ".BasicPanel.ReferenceBar")
              .AddControl(tabletInstanceName + ".BasicPanel.ReferenceDisplay")
              .AddControl(tabletInstanceName + ".BasicPanel.CorrelationMeter")
              .AddControl(tabletInstanceName + ".TabPhaseMeter")
              .AddControl(tabletInstanceName + ".TabPhaseChannelMeter")
              .AddControl(tabletInstanceName + ".TabletSignalMeterType")
              .AddControl(tabletInstanceName + ".TabletSignalMeterPeakHoldTime")
              .AddControl(tabletInstanceName + ".TabletLeqIntegration")
              .AddControl(tabletInstanceName + ".PeakHoldReset")
              .AddControl(tabletInstanceName + ".LeqReset")
              .AddControl(tabletInstanceName + ".LeqMeterDisplay")
              .AddControl(tabletInstanceName + ".BasicPanel.LeqMeter")
              .AddControl(tabletInstanceName + ".BasicPanel.MeterTypeInput")
              .AddControl(tabletInstanceName + ".BasicPanel.PeakHoldTimeInput")
              .AddControl(tabletInstanceName + ".BasicPanel.LeqIntegrationInput")
              .AddControl(tabletInstanceName + ".BasicPanel.ReferenceMarker")
              .AddControl(tabletInstanceName + ".BasicPanel.SignalMeter")
              .AddControl(tabletInstanceName + ".BasicPanel.SignalMeterAttack")
              .AddControl(tabletInstanceName + ".BasicPanel.SignalMeterRelease")
              .AddControl(tabletInstanceName + ".BasicPanel.SignalMeterReference")
              .AddControl(tabletInstanceName + ".BasicPanel.SignalMeterType")
              .AddControl(tabletInstanceName + ".BasicPanel.SignalMeterPeakHoldTime")
              .AddControl(tabletInstanceName + ".LissajousGraph.Graph")
              .AddControl(tabletInstanceName + ".LissajousGraph.Zoom")
              .AddControl(tabletInstanceName + ".YPhaseInvert")
              .AddControl(tabletInstanceName + ".XPhaseInvert")
              .AddControl(tabletInstanceName + ".ZoomBar");
        }
    }
}
