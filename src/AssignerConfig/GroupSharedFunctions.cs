/*
 * Builds tablet assigner configuration for effect racks, selected-path following and shared path
 * helpers. Each effect has a pair of builders. The control builder names local controls from the
 * tablet instance prefix and an effect name, and the function builder lists network functions for
 * the matching rack type. Each function list has the same length as its control list, and its
 * entries line up with the controls by position. TabletSelectedPathGroupAssigner switches one
 * control between two stored function ids. GroupSharedFunctions creates solo helper functions once
 * for every path regularity and derives max-path-count function ids.
 */
using System.Linq;
using PRIRORA.AssignerGroups;
using PRIRORA.AssignerLib;
using PRIRORA.AssignerLib.Adaptors;
using PRIRORA.GraphicsAssignerLib;
using PRIRORA.NetworkTypes;
using PRIRORA.UIConfig;

namespace PRIRORA.LiveTabletBridge.AssignerConfig
{
    public partial class TabletEffectsGroups : PRIRORA.AssignerGroups.GroupBuilder
    {
        /// <summary>
        /// The prefix is joined to the effect name with no separator. For example, a prefix of
        /// "Left" gives "LeftFxTransientShaper" and controls such as "LeftFxTransientShaper.Gain".
        /// Two tablet instances therefore get distinct control and group names from the same
        /// builder. The group is placed at AssignerControlLocation.Local.
        /// </summary>
        static PRIRORA.AssignerGroups.ControlGroup BuildTransientShaperControlGroup(PRIRORA.AssignerGroups.ControlGroupSpecifier groupSpec, string tabletInstancePrefix)
        {
            string name = tabletInstancePrefix + "FxTransientShaper";
            return new ControlGroup(groupSpec.ToControlGroupId(name), AssignerControlLocation.Local)
                .AddControl(name + ".Gain")
                .AddControl(name + ".GainDisplay")
                .AddControl(name + ".Amount")
                .AddControl(name + ".AmountDisplay")
                .AddControl(name + ".Speed")
                .AddControl(name + ".Invert")
                .AddControl(name + ".Audition")
                .AddControl(name + ".OutGain")
                .AddControl(name + ".OutGainDisplay")
                .AddControl(name + ".SpeedAmount");
        }

        /// <summary>
        /// The function group id uses a fixed name with no tablet prefix, so every instance gets
        /// the same id for a given specifier. The ten entries sit alongside the ten controls above
        /// by position. That is why names repeat: Gain and GainDisplay both sit against
        /// TransientShaperGain, Audition against TransientShaperMomentarySolo, and the final
        /// SpeedAmount against TransientShaperSpeed again.
        /// </summary>
        static PRIRORA.AssignerGroups.FunctionGroup BuildTransientShaperFunctionGroup(PRIRORA.AssignerGroups.FunctionGroupSpecifier groupSpec)
        {
            FunctionGroup group = new EffectFunctionGroup(groupSpec.ToFunctionGroupId("FxTransientShaperFunctions"), EffectsRackType.TransientShaper, null);
            return group
                .AddFunction("TransientShaperGain", AssignerRegularity.EffectsRack, 0, 0, AssignerFunctionLocation.Network)
                .AddFunction("TransientShaperGain", AssignerRegularity.EffectsRack, 0, 0, AssignerFunctionLocation.Network)
                .AddFunction("TransientShaperAmount", AssignerRegularity.EffectsRack, 0, 0, AssignerFunctionLocation.Network)
                .AddFunction("TransientShaperAmount", AssignerRegularity.EffectsRack, 0, 0, AssignerFunctionLocation.Network)
                .AddFunction("TransientShaperSpeed", AssignerRegularity.EffectsRack, 0, 0, AssignerFunctionLocation.Network)
                .AddFunction("TransientShaperInvert", AssignerRegularity.EffectsRack, 0, 0, AssignerFunctionLocation.Network)
                .AddFunction("TransientShaperMomentarySolo", AssignerRegularity.EffectsRack, 0, 0, AssignerFunctionLocation.Network)
                .AddFunction("TransientShaperOutGain", AssignerRegularity.EffectsRack, 0, 0, AssignerFunctionLocation.Network)
                .AddFunction("TransientShaperOutGain", AssignerRegularity.EffectsRack, 0, 0, AssignerFunctionLocation.Network)
                .AddFunction("TransientShaperSpeed", AssignerRegularity.EffectsRack, 0, 0, AssignerFunctionLocation.Network);
        }

        /// <summary>
        /// Fifteen controls, where secondary controls use a Label suffix rather than Display. Keep
        /// this order in step with BuildPingPongDelayFunctionGroup when adding or moving entries.
        /// </summary>
        static PRIRORA.AssignerGroups.ControlGroup BuildPingPongDelayControlGroup(PRIRORA.AssignerGroups.ControlGroupSpecifier groupSpec, string tabletInstancePrefix)
        {
            string name = tabletInstancePrefix + "FxPingPongDelay";
            return new ControlGroup(groupSpec.ToControlGroupId(name), AssignerControlLocation.Local)
                .AddControl(name + ".TempoLink")
                .AddControl(name + ".Tempo")
                .AddControl(name + ".Mix")
                .AddControl(name + ".MixLabel")
                .AddControl(name + ".DelayTime")
                .AddControl(name + ".DelayTimeLabel")
                .AddControl(name + ".DelayTimeOffset")
                .AddControl(name + ".DelayTimeOffsetLabel")
                .AddControl(name + ".Feedback")
                .AddControl(name + ".FeedbackLabel")
                .AddControl(name + ".Width")
                .AddControl(name + ".WidthLabel")
                .AddControl(name + ".LRFlip")
                .AddControl(name + ".BPM")
                .AddControl(name + ".NoteValue");
        }

        /// <summary>
        /// There are fifteen entries, one for each control by position. Tempo and BPM sit against
        /// PingPongDelayDelayTime, while the DelayTime and DelayTimeLabel controls sit against
        /// PingPongDelayDspDelayTime. Mix, DelayTimeOffset, Feedback and Width each appear twice,
        /// once for the value control and once for its label.
        /// </summary>
        static PRIRORA.AssignerGroups.FunctionGroup BuildPingPongDelayFunctionGroup(PRIRORA.AssignerGroups.FunctionGroupSpecifier groupSpec)
        {
            FunctionGroup group = new EffectFunctionGroup(groupSpec.ToFunctionGroupId("FxPingPongDelayFunctions"), EffectsRackType.PingPongDelay, null);
            return group
                .AddFunction("PingPongDelayTempoLink", AssignerRegularity.EffectsRack, 0, 0, AssignerFunctionLocation.Network)
                .AddFunction("PingPongDelayDelayTime", AssignerRegularity.EffectsRack, 0, 0, AssignerFunctionLocation.Network)
                .AddFunction("PingPongDelayMix", AssignerRegularity.EffectsRack, 0, 0, AssignerFunctionLocation.Network)
                .AddFunction("PingPongDelayMix", AssignerRegularity.EffectsRack, 0, 0, AssignerFunctionLocation.Network)
                .AddFunction("PingPongDelayDspDelayTime", AssignerRegularity.EffectsRack, 0, 0, AssignerFunctionLocation.Network)
                .AddFunction("PingPongDelayDspDelayTime", AssignerRegularity.EffectsRack, 0, 0, AssignerFunctionLocation.Network)
                .AddFunction("PingPongDelayDelayTimeOffset", AssignerRegularity.EffectsRack, 0, 0, AssignerFunctionLocation.Network)
                .AddFunction("PingPongDelayDelayTimeOffset", AssignerRegularity.EffectsRack, 0, 0, AssignerFunctionLocation.Network)
                .AddFunction("PingPongDelayFeedback", AssignerRegularity.EffectsRack, 0, 0, AssignerFunctionLocation.Network)
                .AddFunction("PingPongDelayFeedback", AssignerRegularity.EffectsRack, 0, 0, AssignerFunctionLocation.Network)
                .AddFunction("PingPongDelayWidth", AssignerRegularity.EffectsRack, 0, 0, AssignerFunctionLocation.Network)
                .AddFunction("PingPongDelayWidth", AssignerRegularity.EffectsRack, 0, 0, AssignerFunctionLocation.Network)
                .AddFunction("PingPongDelayLRFlip", AssignerRegularity.EffectsRack, 0, 0, AssignerFunctionLocation.Network)
                .AddFunction("PingPongDelayDelayTime", AssignerRegularity.EffectsRack, 0, 0, AssignerFunctionLocation.Network)
                .AddFunction("PingPongDelayNoteValue", AssignerRegularity.EffectsRack, 0, 0, AssignerFunctionLocation.Network);
        }

        /// <summary>
        /// Twelve controls. Most come as a value and a Display pair, while InputMeter and Clip
        /// stand alone.
        /// </summary>
        static PRIRORA.AssignerGroups.ControlGroup BuildVhdControlGroup(PRIRORA.AssignerGroups.ControlGroupSpecifier groupSpec, string tabletInstancePrefix)
        {
            string name = tabletInstancePrefix + "FxVhd";
            return new ControlGroup(groupSpec.ToControlGroupId(name), AssignerControlLocation.Local)
                .AddControl(name + ".Input")
                .AddControl(name + ".InputDisplay")
                .AddControl(name + ".InputMeter")
                .AddControl(name + ".Effect")
                .AddControl(name + ".EffectDisplay")
                .AddControl(name + ".Clip")
                .AddControl(name + ".Curve")
                .AddControl(name + ".CurveDisplay")
                .AddControl(name + ".Order")
                .AddControl(name + ".OrderDisplay")
                .AddControl(name + ".Output")
                .AddControl(name + ".OutputDisplay");
        }

        /// <summary>
        /// There are twelve entries that match the Vhd controls by position. The Input and
        /// InputDisplay controls both sit against VhdInGain, and Output and OutputDisplay against
        /// VhdOutGain. VhdInputMeter and VhdClip appear once each, as their controls do.
        /// </summary>
        static PRIRORA.AssignerGroups.FunctionGroup BuildVhdFunctionGroup(PRIRORA.AssignerGroups.FunctionGroupSpecifier groupSpec)
        {
            FunctionGroup group = new EffectFunctionGroup(groupSpec.ToFunctionGroupId("FxVhdFunctions"), EffectsRackType.Vhd, null);
            return group
                .AddFunction("VhdInGain", AssignerRegularity.EffectsRack, 0, 0, AssignerFunctionLocation.Network)
                .AddFunction("VhdInGain", AssignerRegularity.EffectsRack, 0, 0, AssignerFunctionLocation.Network)
                .AddFunction("VhdInputMeter", AssignerRegularity.EffectsRack, 0, 0, AssignerFunctionLocation.Network)
                .AddFunction("VhdEffect", AssignerRegularity.EffectsRack, 0, 0, AssignerFunctionLocation.Network)
                .AddFunction("VhdEffect", AssignerRegularity.EffectsRack, 0, 0, AssignerFunctionLocation.Network)
                .AddFunction("VhdClip", AssignerRegularity.EffectsRack, 0, 0, AssignerFunctionLocation.Network)
                .AddFunction("VhdCurve", AssignerRegularity.EffectsRack, 0, 0, AssignerFunctionLocation.Network)
                .AddFunction("VhdCurve", AssignerRegularity.EffectsRack, 0, 0, AssignerFunctionLocation.Network)
                .AddFunction("VhdOrder", AssignerRegularity.EffectsRack, 0, 0, AssignerFunctionLocation.Network)
                .AddFunction("VhdOrder", AssignerRegularity.EffectsRack, 0, 0, AssignerFunctionLocation.Network)
                .AddFunction("VhdOutGain", AssignerRegularity.EffectsRack, 0, 0, AssignerFunctionLocation.Network)
                .AddFunction("VhdOutGain", AssignerRegularity.EffectsRack, 0, 0, AssignerFunctionLocation.Network);
        }
    }
    /// <summary>
    /// A selected-path assigner that holds two candidate function ids for its selected-path
    /// control. One is the tablet's own id and the other is the small screen's id, and the control
    /// can be reassigned between them at run time.
    /// </summary>
    public class TabletSelectedPathGroupAssigner : PRIRORA.GraphicsAssignerLib.SelectedPathGroupAssigner
    {
        /// <summary>
        /// Function id that SetShouldFollowSmallScreen(true) assigns to the selected-path control.
        /// </summary>
        protected readonly PRIRORA.NetworkTypes.NetworkFunctionId m_smallScreenSelectedRegularityRegularFuncId;
        /// <summary>
        /// Function id that SetShouldFollowSmallScreen(false) assigns. It is also the id handed to
        /// the base constructor, so it is the one in use before any switch.
        /// </summary>
        protected readonly PRIRORA.NetworkTypes.NetworkFunctionId m_tabletSelectedRegularityRegularFuncId;
        /// <summary>
        /// The base receives tabletSelectedPath as its path function and null for its last two
        /// arguments. Both ids are then stored so the control can be moved between them later.
        /// </summary>
        public TabletSelectedPathGroupAssigner(string controlGroupName, PRIRORA.NetworkTypes.AssignerRegularity controlGroupRegularity, int controlGroupRegular, string functionGroupName, string layerName, PRIRORA.NetworkTypes.NetworkFunctionId tabletSelectedPath, PRIRORA.NetworkTypes.NetworkFunctionId smallScreenSelectedPath)
            : base(controlGroupName, controlGroupRegularity, controlGroupRegular, functionGroupName, layerName, tabletSelectedPath, null, null)
        {
            m_tabletSelectedRegularityRegularFuncId = tabletSelectedPath;
            m_smallScreenSelectedRegularityRegularFuncId = smallScreenSelectedPath;
        }
        /// <summary>
        /// Reassigns the inherited selected-path control through the shared Assigner.TheAssigner,
        /// using the chosen id's own Location. Each call assigns again, so calling with the same
        /// value twice repeats the assignment. The early return keeps the two branches exclusive.
        /// </summary>
        public void SetShouldFollowSmallScreen(bool shouldFollowSmallScreen)
        {
            if (shouldFollowSmallScreen)
            {
                Assigner.TheAssigner.AssignById(m_selectedRegularityRegularControl, m_smallScreenSelectedRegularityRegularFuncId, m_smallScreenSelectedRegularityRegularFuncId.Location);
                return;
            }
            Assigner.TheAssigner.AssignById(m_selectedRegularityRegularControl, m_tabletSelectedRegularityRegularFuncId, m_tabletSelectedRegularityRegularFuncId.Location);
        }
    }
    /// <summary>
    /// Only helper functions are built here; the control, function and selection overrides are left
    /// empty.
    /// </summary>
    class GroupSharedFunctions : PRIRORA.AssignerGroups.GroupBuilder
    {
        /// <summary>
        /// Static flag, so the build runs once for the whole process however many
        /// GroupSharedFunctions instances call BuildHelperFunctions. It is set before the loop, so
        /// any later call returns at once.
        /// </summary>
        static bool m_functionsBuilt;
        public GroupSharedFunctions() { }
        protected override void BuildControlGroups() { }
        protected override void BuildFunctionGroups() { }
        protected override void BuildSelectionFunctions() { }
        protected override void BuildHelperFunctions()
        {
            BuildPathHelperFunctions();
        }
        static void BuildPathHelperFunctions()
        {
            if (m_functionsBuilt)
                return;
            m_functionsBuilt = true;

            // Flattens the function group specifiers of every path regularity into one sequence.
            // Specifiers are requested with null and zero for the remaining arguments. SelectMany
            // is lazy, so the specifiers are produced as the foreach walks them.
            var specifiers = PathRegularityConfig.AllPathRegularities
                .SelectMany(curRegularity => GetFunctionGroupSpecifiers(curRegularity, null, null, 0, null));

            foreach (FunctionGroupSpecifier spec in specifiers)
            {
                // Each specifier carries a regularity and a regular number. Together these
                // identify the path whose solo functions are created below.
                AssignerRegularity regularity = spec.Regularity;
                int regular = spec.Regular;

                // For regularities with solo, a LatchToMomentarySwitch is constructed with "Solo"
                // and "Momentary.Solo" at the network location. The object is not stored here.
                if (PathRegularityConfig.HasSolo(regularity))
                {
                    new LatchToMomentarySwitch("Solo", regularity, regular, 0, "Momentary.Solo", true, null, AssignerFunctionLocation.Network);
                }

                // Runs only when the regularity has both solo and solo-in-place, and after
                // Momentary.Solo has been created in the same iteration. The TwoToOneSwitch takes
                // the local Momentary.Solo and network PressHold.SIP for this path and produces
                // CombinedSoloSIP. The global SoloInPlaceEnable function is passed as its last
                // argument.
                if (PathRegularityConfig.HasSolo(regularity) && PathRegularityConfig.HasSoloInPlace(regularity))
                {
                    new TwoToOneSwitch(
                        new NetworkFunctionId("Momentary.Solo", regularity, regular, 0, AssignerFunctionLocation.Local),
                        new NetworkFunctionId("PressHold.SIP", regularity, regular, 0, AssignerFunctionLocation.Network),
                        new FunctionId("CombinedSoloSIP", regularity, regular, 0),
                        new NetworkFunctionId("SoloInPlaceEnable", AssignerRegularity.Global, 0, 0, AssignerFunctionLocation.Network));
                }
            }
        }
        /// <summary>
        /// Builds a global network function id named from the regularity. A master regularity whose
        /// ToString() is R gives "R" + "MaxSlaves", and any other gives "R" + "MaxPaths". The id
        /// always uses AssignerRegularity.Global with regular 0.
        /// </summary>
        public static PRIRORA.NetworkTypes.NetworkFunctionId GetMaxPathCountFunctionId(PRIRORA.NetworkTypes.AssignerRegularity regularity)
        {
            string suffix = AssignerRegularityHelper.IsMasterRegularity(regularity) ? "MaxSlaves" : "MaxPaths";
            return new NetworkFunctionId(regularity.ToString() + suffix, AssignerRegularity.Global, 0, 0, AssignerFunctionLocation.Network);
        }
    }
}
