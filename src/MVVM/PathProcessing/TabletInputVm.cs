/*
 * Holds the tablet-side controls for a path's channel input section: on/off switches, three
 * real-valued controls and their text labels. The constructor creates each control unbound. Load
 * then binds all of them by name in one assigner scope, using the lowest path regular and the
 * instance prefix. Nothing in this class reacts to value changes, so consumers bind straight to
 * the accessors.
 */
using System.Collections.Generic;
using PRIRORA.NetworkTypes;
using PRIRORA.UIFramework.Assigner;

namespace PRIRORA.LiveTabletBridge.MVVM.PathProcessing
{
    internal class TabletInputVm : ContainerViewModel
    {
        #region -- Constants --

        /// <summary>
        /// Used by Load both as the scope's regularity and as the argument to
        /// AssignerRegularityHelper.Min.
        /// </summary>
        public const AssignerRegularity Regularity = AssignerRegularity.Path;

        #endregion

        #region -- Fields --

        /// <summary>
        /// Set once in the constructor and applied as the scope's NamePrefix, so two instances with
        /// different prefixes bind to different controls.
        /// </summary>
        private string m_instancePrefix;

        #endregion

        #region -- Constructors --

        /// <summary>
        /// Every control must exist before Load, because Load uses these instances as dictionary
        /// keys. A null key would make the Dictionary initializer throw ArgumentNullException.
        /// </summary>
        public TabletInputVm(string instancePrefix)
        {
            m_instancePrefix = instancePrefix;

            SourceAIn = new LedSwitchAssignerControlViewModel();
            PreTrimSoloA = new LedSwitchAssignerControlViewModel();
            SourceBIn = new LedSwitchAssignerControlViewModel();
            PreTrimSoloB = new LedSwitchAssignerControlViewModel();
            // Trim, Balance and Gain are the real-valued controls. Each one has a separate label
            // or display model, bound under its own name.
            Trim = new RealAssignerControlViewModel();
            TrimLabel = new LabelDisplayViewModel();
            TrimSolo = new LedSwitchAssignerControlViewModel();
            Polarity = new LedSwitchAssignerControlViewModel();
            MonoLeft = new LedSwitchAssignerControlViewModel();
            MonoRight = new LedSwitchAssignerControlViewModel();
            MonoLeftAndRight = new LedSwitchAssignerControlViewModel();
            LeftRightReverse = new LedSwitchAssignerControlViewModel();
            Balance = new RealAssignerControlViewModel();
            BalanceDisplay = new LabelDisplayViewModel();
            Gain = new RealAssignerControlViewModel();
            GainLabel = new LabelDisplayViewModel();
            Pad = new LedSwitchAssignerControlViewModel();
            PhantomPower = new LedSwitchAssignerControlViewModel();
            GainShare = new LedSwitchAssignerControlViewModel();
            Attention = new LedSwitchAssignerControlViewModel();
            AttentionClearAll = new LedSwitchAssignerControlViewModel();
            Family = new LedSwitchAssignerControlViewModel();
            Audition = new LedSwitchAssignerControlViewModel();
            Mic = new LedSwitchAssignerControlViewModel();
            HpfLimiter = new LedSwitchAssignerControlViewModel();
        }

        #endregion

        #region -- Accessors --

        /// <summary>
        /// Each accessor has a private setter and is assigned only in the constructor, so the
        /// references that views bind to stay the same for the object's lifetime.
        /// </summary>
        public LedSwitchAssignerControlViewModel SourceAIn { get; private set; }
        public LedSwitchAssignerControlViewModel PreTrimSoloA { get; private set; }
        public LedSwitchAssignerControlViewModel SourceBIn { get; private set; }
        public LedSwitchAssignerControlViewModel PreTrimSoloB { get; private set; }
        public RealAssignerControlViewModel Trim { get; private set; }
        public LabelDisplayViewModel TrimLabel { get; private set; }
        public LedSwitchAssignerControlViewModel TrimSolo { get; private set; }
        public LedSwitchAssignerControlViewModel Polarity { get; private set; }
        public LedSwitchAssignerControlViewModel MonoLeft { get; private set; }
        public LedSwitchAssignerControlViewModel MonoRight { get; private set; }
        public LedSwitchAssignerControlViewModel MonoLeftAndRight { get; private set; }
        public LedSwitchAssignerControlViewModel LeftRightReverse { get; private set; }
        public RealAssignerControlViewModel Balance { get; private set; }
        public LabelDisplayViewModel BalanceDisplay { get; private set; }
        public RealAssignerControlViewModel Gain { get; private set; }
        public LabelDisplayViewModel GainLabel { get; private set; }
        public LedSwitchAssignerControlViewModel Pad { get; private set; }
        public LedSwitchAssignerControlViewModel PhantomPower { get; private set; }
        public LedSwitchAssignerControlViewModel GainShare { get; private set; }
        public LedSwitchAssignerControlViewModel Attention { get; private set; }
        public LedSwitchAssignerControlViewModel AttentionClearAll { get; private set; }
        public LedSwitchAssignerControlViewModel Family { get; private set; }
        public LedSwitchAssignerControlViewModel Audition { get; private set; }
        public LedSwitchAssignerControlViewModel Mic { get; private set; }
        public LedSwitchAssignerControlViewModel HpfLimiter { get; private set; }

        #endregion

        #region -- Functions --

        public override void Load()
        {
            base.Load();

            // The starting regular is taken from AssignerRegularityHelper.Min for path regularity,
            // not a fixed number. The scope is disposed right after the controls are built.
            using (var scope = new AssignerScope { Regularity = Regularity, Regular = AssignerRegularityHelper.Min(Regularity), NamePrefix = m_instancePrefix })
            {
                // Each name starts with "ChannelInput." and is resolved under the scope's
                // NamePrefix. SourceAIn and SourceBIn bind to a ".PressHoldButton" sub-name,
                // unlike the other switches. Each control instance appears once; adding the same
                // key twice would make the initializer throw ArgumentException.
                scope.BuildAssignerControls(
                    new Dictionary<IBuildsAssignerControl, string>
                    {
                    { SourceAIn, "ChannelInput.SourceAIn.PressHoldButton" },
                    { PreTrimSoloA, "ChannelInput.PreTrimSoloA" },
                    { SourceBIn, "ChannelInput.SourceBIn.PressHoldButton" },
                    { PreTrimSoloB, "ChannelInput.PreTrimSoloB" },
                    { Trim, "ChannelInput.Trim" },
                    { TrimLabel, "ChannelInput.TrimLabel" },
                    { TrimSolo, "ChannelInput.TrimSolo" },
                    { Polarity, "ChannelInput.Polarity" },
                    { MonoLeft, "ChannelInput.MonoLeft" },
                    { MonoRight, "ChannelInput.MonoRight" },
                    { MonoLeftAndRight, "ChannelInput.MonoLeftAndRight" },
                    { LeftRightReverse, "ChannelInput.LeftRightReverse" },
                    { Balance, "ChannelInput.Balance" },
                    { BalanceDisplay, "ChannelInput.BalanceDisplay" },
                    { Gain, "ChannelInput.Gain" },
                    { GainLabel, "ChannelInput.GainLabel" },
                    { Pad, "ChannelInput.Pad" },
                    { PhantomPower, "ChannelInput.PhantomPower" },
                    { GainShare, "ChannelInput.GainShare" },
                    { Attention, "ChannelInput.Attention" },
                    { AttentionClearAll, "ChannelInput.AttentionClearAll" },
                    { Family, "ChannelInput.Family" },
                    { Audition, "ChannelInput.Audition" },
                    { Mic, "ChannelInput.Mic" },
                    { HpfLimiter, "ChannelInput.HpfLimiter" },
                    });
            }

        }

        #endregion
    }
}
