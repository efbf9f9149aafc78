// Stand-in for the maker's UIFramework library: base of the control view models; makes its control under the scope's prefix and name.
using PRIRORA.AssignerLib;
using PRIRORA.NetworkTypes;

namespace PRIRORA.UIFramework.Assigner
{
    public partial class AssignerControlViewModel : ViewModel, IBuildsAssignerControl
    {
        static SurfaceIdProvider s_surfaceIdProvider;
        AssignerControl m_control;

        public static void SetSurfaceIdProvider(SurfaceIdProvider provider)
        {
            s_surfaceIdProvider = provider;
        }

        public ControlId ControlId => m_control?.Id;

        public void BuildAssignerControl(AssignerScope scope, string name)
        {
            m_control = new ViewModelControl(this, new ControlId(scope.NamePrefix + name, scope.Regularity, scope.Regular, scope.Index));
        }

        protected void Send(ValueEventArgs value)
        {
            m_control?.Send(value);
        }

        protected virtual void HandleDisplay(ValueEventArgs value)
        {
        }

        protected virtual void HandlePrepare(PrepareEventArgs e)
        {
        }

        sealed class ViewModelControl : AssignerControl
        {
            readonly AssignerControlViewModel m_viewModel;

            public ViewModelControl(AssignerControlViewModel viewModel, ControlId id) : base(id, false)
            {
                m_viewModel = viewModel;
                Register();
            }

            protected override void OnDisplayChanged(ValueEventArgs value)
            {
                base.OnDisplayChanged(value);
                m_viewModel.HandleDisplay(value);
            }

            protected override void OnPrepareChanged(PrepareEventArgs e)
            {
                base.OnPrepareChanged(e);
                m_viewModel.HandlePrepare(e);
            }
        }
    }
}
