// Stand-in for the maker's UIFramework library: the naming scope (prefix, regularity, regular, index) controls are made in.
using System;
using System.Collections.Generic;
using PRIRORA.NetworkTypes;

namespace PRIRORA.UIFramework.Assigner
{
    public partial class AssignerScope : IDisposable
    {
        public string NamePrefix { get; set; } = "";
        public AssignerRegularity Regularity { get; set; }
        public int Regular { get; set; }
        public int Index { get; set; }

        public string FullName(string name) => NamePrefix + name;

        public AssignerScope Extend(string prefix)
        {
            return new AssignerScope { NamePrefix = NamePrefix + prefix, Regularity = Regularity, Regular = Regular, Index = Index };
        }

        public void Load(ILoadsInAssignerScope child)
        {
            child?.LoadInScope(this);
        }

        public void Load(IEnumerable<ILoadsInAssignerScope> children)
        {
            foreach (var child in children)
                Load(child);
        }

        public void ExtendAndLoad(Dictionary<string, ILoadsInAssignerScope> children)
        {
            foreach (var pair in children)
                Extend(pair.Key).Load(pair.Value);
        }

        public void BuildAssignerControl(IBuildsAssignerControl control, string name)
        {
            control?.BuildAssignerControl(this, name);
        }

        public void Dispose()
        {
        }
    }
}
