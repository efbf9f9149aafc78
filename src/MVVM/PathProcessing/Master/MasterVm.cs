/*
 * Sets up the master panel. It holds two numbered lists of master detail view models: regular
 * masters, whose count comes from the assigner regularity helper, and six dry masters. Load opens
 * one assigner scope at regular 1, index 0, with an optional name prefix. It loads the regular
 * masters in that scope and the dry masters in a "Dry" extension of it.
 */
using System.Collections.ObjectModel;
using System.Linq;
using PRIRORA.NetworkTypes;
using PRIRORA.UIFramework;
using PRIRORA.UIFramework.Assigner;
using PRIRORA.ViewModel.Channel;

namespace PRIRORA.LiveTabletBridge.MVVM.PathProcessing.Master
{
    public class MasterVm : SelectablePanelViewModel
    {
        public MasterVm()
        {
            // MasterCount is read once here, so the collection size is fixed at construction;
            // Number runs from 1 to MasterCount.
            AddChildren(Masters = new ObservableCollection<MasterDetailsViewModel>
                (Enumerable.Range(1, MasterCount).Select(n => new MasterDetailsViewModel { Number = n })));
            AddChildren(DryMasters = new ObservableCollection<MasterDetailsViewModel>
                (Enumerable.Range(1, DryMastersCount).Select(n => new MasterDetailsViewModel { Number = n })));
        }

        public ObservableCollection<MasterDetailsViewModel> Masters { get; private set; }
        /// <summary>
        /// The count comes from the number of regulars for Master, so it changes with that
        /// helper rather than being fixed here.
        /// </summary>
        public int MasterCount => AssignerRegularityHelper.NumRegulars(AssignerRegularity.Master);

        public ObservableCollection<MasterDetailsViewModel> DryMasters { get; private set; }
        public int DryMastersCount => 6;

        /// <summary>
        /// Passed on as the scope's NamePrefix; it must be set before Load for it to have any
        /// effect.
        /// </summary>
        public string OptionalInstancePrefix { get; set; } = null;

        public override void Load()
        {
            base.Load();

            using (
                AssignerScope assignerScope = new AssignerScope
                {
                    Regularity = AssignerRegularity.RegularOnly,
                    Regular = 1,
                    Index = 0,
                    NamePrefix = this.OptionalInstancePrefix,
                }
            )
            {
                assignerScope.Load(Masters);
                // The dry list loads in the extended scope, so it gets its own names rather than
                // the regular masters' names.
                assignerScope.Extend("Dry").Load(DryMasters);
            }
        }
    }
}
