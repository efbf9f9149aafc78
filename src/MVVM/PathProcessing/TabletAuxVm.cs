/*
 * Wraps the aux sends view model for the tablet, sharing the root's surface-lock switch with it
 * and adding bus page navigation. Load binds the navigation under the prefixed "AuxNavigation."
 * names in a Network scope, then loads the aux model outside that scope. The API methods run the
 * select command of a fixed full or dry bus page entry, or step to the next navigation page.
 */
using System.Collections.Generic;
using PRIRORA.NetworkTypes;
using PRIRORA.SmallScreen.Shared.Data.PathDetails;
using PRIRORA.UIFramework;
using PRIRORA.UIFramework.Assigner;

namespace PRIRORA.LiveTabletBridge.MVVM.PathProcessing
{
    internal class TabletAuxVm : ContainerViewModel
    {
        public const AssignerRegularity Regularity = AssignerRegularity.Network;
        private string m_instancePrefix;
        #region Construction
        public TabletAuxVm(string instancePrefix, LedSwitchAssignerControlViewModel Lock)
        {
            m_instancePrefix = instancePrefix;
            // The lock is the root's shared switch, not a new one, so locking the surface affects
            // the aux controls too.
            SurfaceLock = Lock;
            AuxViewModel = new AuxVm {
                            OptionalInstancePrefix = instancePrefix,
                            Lock = SurfaceLock,
            };
            // Navigation is built from two page sets, (12, 6) and (12, 2, true); the Select
            // methods below index into the page data this produces.
            AuxNavigation = new BusNavigationViewModel(new[]{new BusPageSetViewModel(12, 6)
                                                                , new BusPageSetViewModel(12, 2, true)}
                                                        , 10000);
        }
        #endregion // Construction

        #region Properties
        public AuxVm AuxViewModel { get; private set; }
        public BusNavigationViewModel AuxNavigation {get; private set;}

        private LedSwitchAssignerControlViewModel SurfaceLock { get; set; }
        #endregion // Properties

        #region IDataModel Members
        public override void Load()
        {
            base.Load();
            // This defines the maximum range of functions supported by this root view model
            var scope = new AssignerScope
                            {
                                Regularity = AssignerRegularity.Network,
                                Regular = AssignerRegularityHelper.Min(AssignerRegularity.Network)
                            };
            using (scope)
            {
                // Assign the controls in here
                scope.ExtendAndLoad
                    (
                        new Dictionary<string, ILoadsInAssignerScope>
                            {
                                { m_instancePrefix + @"AuxNavigation.", AuxNavigation }
                            }
                    );
            }
            
            // Load the aux view model
            AuxViewModel.Load();
        }
        #endregion
        
        #region API
        /// <summary>
        /// Each full-bus method executes the select command of one fixed entry, index 0 to 5;
        /// indexing past the entries the navigation actually holds fails.
        /// </summary>
        public void SelectAuxOption1()
        {
            AuxNavigation.FullBusPageData[0].SelectCommand.Execute(null);
        }
        public void SelectAuxOption2()
        {
            AuxNavigation.FullBusPageData[1].SelectCommand.Execute(null);
        }
        public void SelectAuxOption3()
        {
            AuxNavigation.FullBusPageData[2].SelectCommand.Execute(null);
        }
        public void SelectAuxOption4()
        {
            AuxNavigation.FullBusPageData[3].SelectCommand.Execute(null);
        }
        public void SelectAuxOption5()
        {
            AuxNavigation.FullBusPageData[4].SelectCommand.Execute(null);
        }
        public void SelectAuxOption6()
        {
            AuxNavigation.FullBusPageData[5].SelectCommand.Execute(null);
        }

        /// <summary>
        /// Dry options address entries 0 and 1 of the separate dry page list.
        /// </summary>
        public void SelectDryAuxOption1()
        {
            AuxNavigation.DryBusPageData[0].SelectCommand.Execute(null);
        }

        public void SelectDryAuxOption2()
        {
            AuxNavigation.DryBusPageData[1].SelectCommand.Execute(null);
        }

        /// <summary>
        /// Moves the navigation to its next page of buses.
        /// </summary>
        public void GoToNextPage()
        {
            AuxNavigation.SelectNextNavigationPageCmd.Execute(null);
        }
        #endregion

    }
}
