// Stand-in for the maker's UIFramework library: a view model holding child view models and collections of them.
using System.Collections;
using System.Collections.Generic;

namespace PRIRORA.UIFramework.Assigner
{
    public partial class ContainerViewModel : ViewModel
    {
        readonly List<object> m_children = new List<object>();
        bool m_loaded;

        // Children added after Load are loaded straight away.
        protected void AddChildren(params object[] children)
        {
            m_children.AddRange(children);
            if (m_loaded)
                foreach (object child in children)
                    (child as ViewModel)?.Load();
        }

        IEnumerable<object> Children()
        {
            foreach (object child in m_children)
            {
                if (child is IEnumerable collection && !(child is string))
                {
                    foreach (object item in collection)
                        yield return item;
                }
                else if (child != null)
                {
                    yield return child;
                }
            }
        }

        public override void Load()
        {
            m_loaded = true;
            foreach (object child in Children())
                (child as ViewModel)?.Load();
        }

        protected void LoadAllScopedChildren(AssignerScope scope)
        {
            foreach (object child in Children())
                (child as ILoadsInAssignerScope)?.LoadInScope(scope);
        }
    }
}
