// Stand-in for the maker's Effects library: the base of an effect page; it binds a value control per parameter
// ("<parameter><valueSuffix>") and, when the page makes its own labels, a display label ("<parameter><displaySuffix>").
using System.Collections.Generic;
using PRIRORA.UIFramework.Assigner;

namespace PRIRORA.Effects.ViewModels
{
    public partial class SmallScreenEffectViewModel : ContainerViewModel, ILoadsInAssignerScope
    {
        readonly string m_valueSuffix;
        readonly string m_displaySuffix;
        readonly string[] m_parameters;

        protected SmallScreenEffectViewModel(string valueSuffix, string displaySuffix, params string[] parameters)
        {
            m_valueSuffix = valueSuffix;
            m_displaySuffix = displaySuffix;
            m_parameters = parameters;
        }

        public virtual void LoadInScope(AssignerScope assignerScope)
        {
            var controls = new Dictionary<IBuildsAssignerControl, string>();
            foreach (string parameter in m_parameters)
            {
                controls.Add(new RealAssignerControlViewModel(), parameter + m_valueSuffix);
                if (m_displaySuffix != null)
                    controls.Add(new LabelDisplayViewModel(), parameter + m_displaySuffix);
            }
            AddChildren(new List<IBuildsAssignerControl>(controls.Keys));
            assignerScope.BuildAssignerControls(controls);
        }
    }
}
