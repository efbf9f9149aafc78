/*
 * Wraps a PanVm that is created with the "Pan." name and the instance prefix. Load runs the base
 * load and then the PanVm's own load, without opening an assigner scope here.
 */
using PRIRORA.NetworkTypes;
using PRIRORA.SmallScreen.Shared.Data.PathDetails;
using PRIRORA.UIFramework.Assigner;

namespace PRIRORA.LiveTabletBridge.MVVM.PathProcessing
{
    internal class TabletPanVm : ContainerViewModel
    {
        #region -- Constants --

        public const AssignerRegularity Regularity = AssignerRegularity.Path;

        #endregion

        #region -- Fields --

        #endregion

        #region -- Constructors --

        public TabletPanVm(string instancePrefix)
        {            
            PanViewModel = new PanVm("Pan.")
            {
                OptionalInstancePrefix = instancePrefix
            };
        }

        #endregion

        #region -- Accessors --

        public PanVm PanViewModel { get; private set; }

        #endregion

        #region -- Functions --

        public override void Load()
        {
            base.Load();

            PanViewModel.Load();
        }

        #endregion
    }
}
