/*
 * Pages a set of VCAs between two start regulars and holds mute groups for a path. The constructor
 * adds both view models as children and hooks the paging output and the VCA max-path count. Load
 * binds both in one scope that starts at regular 1 with the prefix followed by "SsVcaMg.".
 * TogglePage only sends a request through VcaPaging. The local page state changes when the paging
 * output changes and PagingOutputValueChanged reads the new value back.
 */
using PRIRORA.ChannelView.ViewModels.Live.DetailsWindow;
using PRIRORA.NetworkTypes;
using PRIRORA.UIFramework.Assigner;
using System.ComponentModel;

namespace PRIRORA.LiveTabletBridge.MVVM.PathProcessing
{
    internal class TabletVcaMgVm : ContainerViewModel
    {
        #region -- Constants --

        public const AssignerRegularity Regularity = AssignerRegularity.Path;

        private const int FirstVcaPageStartRegular = 1;

        /// <summary>
        /// 37 is 1 + 36, where 36 is the page size passed to PagedVcasViewModel, so page 2 starts
        /// right after the first 36 regulars.
        /// </summary>
        private const int SecondVcaPageStartRegular = 37;

        #endregion

        #region -- Fields --

        private string m_instancePrefix;
        /// <summary>
        /// Holds the last start regular read from the paging output; it begins at 1 until the first
        /// output arrives.
        /// </summary>
        private int m_curVcaRegular;
        private bool m_isOnPage2;
        private bool m_pageButtonVisible;

        #endregion

        #region -- Constructors --

        public TabletVcaMgVm(string instancePrefix)
        {
            m_curVcaRegular = FirstVcaPageStartRegular;

            m_instancePrefix = instancePrefix;

            AddChildren(VcasVm        = new PagedVcasViewModel(36),
                        MuteGroupVm   = new MuteGroupsViewModel());

            VcasVm.VcaPaging.PropertyChanged += PagingOutputValueChanged;
            VcasVm.VcaMaxPaths.IntValueChanged += VcaMaxPathsOnIntValueChanged;
        }

        private void VcaMaxPathsOnIntValueChanged(object sender, System.EventArgs eventArgs)
        {
            // For example, a max of 36 hides the page button, and 37 or more shows it.
            PageButtonVisible = VcasVm.VcaMaxPaths.IntValue >= SecondVcaPageStartRegular;
        }

        #endregion

        #region -- Accessors --

        public PagedVcasViewModel VcasVm { get; private set; }
        public MuteGroupsViewModel MuteGroupVm { get; private set; }
        public bool IsOnPage2
        {
            get { return m_isOnPage2; }
            set
            {
                // Returning early avoids raising notifications when the value has not changed.
                if (m_isOnPage2 == value)
                {
                    return;
                }

                m_isOnPage2 = value;
                OnPropertyChanged("IsOnPage2");
            }
        }

        public bool PageButtonVisible
        {
            get { return m_pageButtonVisible; }
            set
            {
                if (m_pageButtonVisible == value)
                {
                    return;
                }

                m_pageButtonVisible = value;
                OnPropertyChanged("PageButtonVisible");
            }
        }

        #endregion

        #region -- Functions --

        public override void Load()
        {
            base.Load();

            using (var scope = new AssignerScope { Regularity = Regularity, Regular = FirstVcaPageStartRegular, Index = 0, NamePrefix = m_instancePrefix + "SsVcaMg." })
            {
                VcasVm.LoadInScope(scope);
                MuteGroupVm.LoadInScope(scope);
            }
        }

        public void TogglePage()
        {
            // Any current value other than 1 sends 1, so an unexpected regular toggles back to the
            // first page.
            int page = (m_curVcaRegular == FirstVcaPageStartRegular) ? SecondVcaPageStartRegular : FirstVcaPageStartRegular;

            VcasVm.VcaPaging.Send(page);
        }

        private void PagingOutputValueChanged(object sender, PropertyChangedEventArgs e)
        {
            // This runs on every PropertyChanged from VcaPaging, whatever the property name. A
            // null output leaves the state unchanged. A non-null value is unboxed as an int, which
            // throws InvalidCastException if it holds another type.
            object newValue = VcasVm.VcaPaging.OutputValue;
            if (newValue != null)
            {
                m_curVcaRegular = (int)newValue;

                IsOnPage2 = (m_curVcaRegular == SecondVcaPageStartRegular);
            }
        }

        #endregion
    }
}
