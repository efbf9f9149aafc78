// Stand-in for the maker's PriroraCommon library: the WPF program's start-up, which runs the init sequence in order.
using System;
using PRIRORA.AssignerLib;
using PRIRORA.ProjectLib;

namespace PRIRORA.PriroraCommon.AppInit
{
    public abstract partial class PriroraWpfApp
    {
        readonly InitSection m_beginSection = new InitSection();
        readonly InitSection m_middleSection = new InitSection();
        readonly InitSection m_dispatcherSection = new InitSection();

        public object App { get; private set; }

        public Client ProjectClient { get; set; }

        protected InitParameters InitParameters { get; } = new InitParameters();

        public void AppStartup(object app, object sender, EventArgs e)
        {
            App = app;
            HookShutDown(app);
            ConfigureInitParameters();
            ConfigureInitOrder();
            ConfigureNetworkGroupSettings(InitParameters);
            CreateAssigner(InitParameters);
            foreach (InitSection section in new[] { m_beginSection, m_middleSection, m_dispatcherSection })
            {
                foreach (InitElement element in section)
                    element.Run(InitParameters);
            }
            ShowAppWindow(InitParameters);
        }

        void HookShutDown(object app)
        {
            if (app is System.Windows.Application application)
                application.Exit += (sender, e) => DoShutDownTasks(sender, e);
        }

        protected virtual void ConfigureInitParameters()
        {
        }

        protected virtual void ConfigureInitOrder()
        {
        }

        protected virtual void ConfigureNetworkGroupSettings(InitParameters parameters)
        {
        }

        protected abstract Assigner CreateAssigner(InitParameters parameters);

        protected virtual void ShowAppWindow(InitParameters parameters)
        {
        }

        protected virtual void DoShutDownTasks(object sender, EventArgs e)
        {
        }

        protected InitSection GetWpfAppNonDispatcherBeginInitSection() => m_beginSection;

        protected InitSection GetWpfAppNonDispatcherMiddleInitSection() => m_middleSection;

        protected InitSection GetWpfAppDispatcherMainInitSection() => m_dispatcherSection;

        protected InitElement CreateInitElement(string name, Action<InitParameters> action) => new InitElement(name, action);
    }
}
