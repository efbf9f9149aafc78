/*
 * Groups a path's master-section view model with bay paging inputs and bus max-path counts, and
 * can follow a shared surface lock switch. The constructor registers the four inputs and two int
 * controls as children and hooks the lock's LED-state event when a lock is given. Load binds those
 * children by name under the instance prefix, loads MasterViewModel outside that scope, and then
 * calls UpdateLockState. Later lock changes are routed to the same method.
 */
using System;
using System.Collections.Generic;
using PRIRORA.LiveTabletBridge.MVVM.PathProcessing.Master;
using PRIRORA.NetworkTypes;
using PRIRORA.UIFramework.Assigner;

namespace PRIRORA.LiveTabletBridge.MVVM.PathProcessing
{
    internal class TabletMasterVm : ContainerViewModel
    {
        #region -- Constants --

        public const AssignerRegularity Regularity = AssignerRegularity.Path;

        #endregion

        #region -- Fields --

        private string m_instancePrefix;

        #endregion

        #region -- Constructors --

        public TabletMasterVm(string instancePrefix, LedSwitchAssignerControlViewModel Lock)
        {
            m_instancePrefix = instancePrefix;

            SurfaceLock = Lock;
            // A null lock is accepted; in that case no handler is attached.
            if (SurfaceLock != null) SurfaceLock.BoolLedStateChanged += LockStateChanged;

            MasterViewModel = new MasterVm
            {
                OptionalInstancePrefix = m_instancePrefix
            };

            // Each property is assigned inside the argument list, so it is set before AddChildren
            // registers it.
            AddChildren(
                BayPagesInput = new InputViewModel(),
                BayPaging = new InputViewModel(),
                BayDryPagesInput = new InputViewModel(),
                BayDryPaging = new InputViewModel(),
                BusRegularityMaxPaths = new IntAssignerControlViewModel(),
                BusRegularityMaxDryPaths = new IntAssignerControlViewModel()
            );

        }

        #endregion

        #region -- Accessors --

        public MasterVm MasterViewModel { get; private set; }

        public InputViewModel BayPagesInput { get; private set; }
        public InputViewModel BayPaging { get; private set; }

        public InputViewModel BayDryPagesInput { get; private set; }
        public InputViewModel BayDryPaging { get; private set; }

        /// <summary>
        /// These are get-only, so they can be set only in the constructor, as happens in the
        /// AddChildren call.
        /// </summary>
        public IntAssignerControlViewModel BusRegularityMaxPaths { get; }
        public IntAssignerControlViewModel BusRegularityMaxDryPaths { get; }

        private LedSwitchAssignerControlViewModel SurfaceLock { get; set; }

        #endregion

        #region -- Functions --

        public override void Load()
        {
            base.Load();

            using (var scope = new AssignerScope { Regularity = Regularity, Regular = AssignerRegularityHelper.Min(Regularity) })
            {
                // The prefix is applied through Extend rather than NamePrefix. Names come from
                // nameof, so renaming one of these properties also changes the control name it
                // binds to.
                scope.Extend(m_instancePrefix)
                    .BuildAssignerControls(
                        new Dictionary<IBuildsAssignerControl, string>
                        {
                        { BayPagesInput, nameof(BayPagesInput) },
                        { BayPaging, nameof(BayPaging) },
                        { BayDryPagesInput, nameof(BayDryPagesInput) },
                        { BayDryPaging, nameof(BayDryPaging) },
                        { BusRegularityMaxPaths, nameof(BusRegularityMaxPaths) },
                        { BusRegularityMaxDryPaths, nameof(BusRegularityMaxDryPaths) },
                        });
            }

            // MasterViewModel is loaded after the scope is disposed. UpdateLockState then runs
            // once at the end of Load, as well as on each lock change.
            MasterViewModel.Load();
            UpdateLockState();
        }

        void LockStateChanged(Object obj, EventArgs args)
        {
            UpdateLockState();
        }

        public void UpdateLockState()
        {
        }

        #endregion
    }
}
