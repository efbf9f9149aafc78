/*
 * Exposes a path's stem view model and a bus-page navigation model, plus methods that select pages
 * by position. The constructor hands the shared lock switch to StemVm and builds navigation from
 * two page sets. Load binds the navigation under the instance prefix followed by
 * "StemNavigation.", then loads StemVm outside the scope. The Select methods execute SelectCommand
 * on an entry picked by a fixed index.
 */
using System.Collections.Generic;
using PRIRORA.LiveTabletBridge.MVVM.PathProcessing.Stem;
using PRIRORA.NetworkTypes;
using PRIRORA.UIFramework.Assigner;

namespace PRIRORA.LiveTabletBridge.MVVM.PathProcessing
{
    internal class TabletStemVm : ContainerViewModel
    {
        #region -- Constants --

        public const AssignerRegularity Regularity = AssignerRegularity.Path;

        #endregion

        #region -- Fields --

        private string m_instancePrefix;

        #endregion

        #region -- Constructors --

        public TabletStemVm(string instancePrefix, LedSwitchAssignerControlViewModel Lock)
        {
            m_instancePrefix = instancePrefix;

            // Kept only to pass on to StemVm; this class does not subscribe to it.
            SurfaceLock = Lock;

            StemViewModel = new StemVm
            {
                OptionalInstancePrefix = instancePrefix,
                Lock = SurfaceLock
            };

            StemNavigation = new BusNavigationViewModel(new[]
            {
                new BusPageSetViewModel(12, 6, false),
                new BusPageSetViewModel(12, 2, true)
            }, 10000);
        }

        #endregion

        #region -- Accessors --

        public StemVm StemViewModel { get; private set; }

        public BusNavigationViewModel StemNavigation { get; private set; }

        private LedSwitchAssignerControlViewModel SurfaceLock { get; set; }

        #endregion

        #region -- Functions --

        public override void Load()
        {
            base.Load();

            using (var scope = new AssignerScope { Regularity = Regularity, Regular = AssignerRegularityHelper.Min(Regularity) })
            {
                // The dictionary key is the full name prefix for the navigation model, built as
                // m_instancePrefix + "StemNavigation.".
                scope.ExtendAndLoad(
                        new Dictionary<string, ILoadsInAssignerScope>
                        {
                        { m_instancePrefix + "StemNavigation.", StemNavigation },
                        });
            }

            StemViewModel.Load();
        }

        public void SelectStemOption1()
        {
            // SelectStemOption1 to 6 use FullBusPageData indexes 0 to 5, and the two dry options
            // use DryBusPageData indexes 0 and 1. An index past the list's length is out of range.
            // Each command runs with a null parameter.
            StemNavigation.FullBusPageData[0].SelectCommand.Execute(null);
        }

        public void SelectStemOption2()
        {
            StemNavigation.FullBusPageData[1].SelectCommand.Execute(null);
        }

        public void SelectStemOption3()
        {
            StemNavigation.FullBusPageData[2].SelectCommand.Execute(null);
        }

        public void SelectStemOption4()
        {
            StemNavigation.FullBusPageData[3].SelectCommand.Execute(null);
        }

        public void SelectStemOption5()
        {
            StemNavigation.FullBusPageData[4].SelectCommand.Execute(null);
        }

        public void SelectStemOption6()
        {
            StemNavigation.FullBusPageData[5].SelectCommand.Execute(null);
        }

        public void SelectDryStemOption1()
        {
            StemNavigation.DryBusPageData[0].SelectCommand.Execute(null);
        }

        public void SelectDryStemOption2()
        {
            StemNavigation.DryBusPageData[1].SelectCommand.Execute(null);
        }

        public void GoToNextPage()
        {
            // Moves the navigation on by running its next-page command.
            StemNavigation.SelectNextNavigationPageCmd.Execute(null);
        }

        #endregion
    }
}
