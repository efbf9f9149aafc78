// Stand-in for the maker's TabletBridge library: joins a root view model to its tablet: handshake features, commands by method name, meter refresh.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace PRIRORA.TabletBridge
{
    public partial class ViewModelBridge
    {
        readonly BaseRootViewModel m_root;
        readonly Dictionary<string, Action> m_updates = new Dictionary<string, Action>();

        public ViewModelBridge(BaseRootViewModel root)
        {
            m_root = root;
            SupportedFeatures = root.GetSupportedFeaturesAsString();
        }

        // Sent to the tablet in the handshake.
        public string SupportedFeatures { get; }

        // A dotted name runs the method on the view model at its path from the root.
        public void Invoke(string methodName)
        {
            int dot = methodName.LastIndexOf('.');
            object target = dot < 0 ? m_root : Read(m_root, methodName.Substring(0, dot));
            target.GetType().GetMethod(methodName.Substring(dot + 1), Type.EmptyTypes).Invoke(target, null);
        }

        public void RegisterUpdateDelegateForPropertyPath(string path, Action update)
        {
            m_updates[path] = update;
        }

        // New meter data: run each update, then read the property at its path to send it to the tablet.
        public Dictionary<string, object> OnNewMeterData()
        {
            var sent = new Dictionary<string, object>();
            foreach (KeyValuePair<string, Action> entry in m_updates)
            {
                entry.Value();
                sent[entry.Key] = Read(m_root, entry.Key);
            }
            return sent;
        }

        static object Read(object node, string path)
        {
            foreach (string part in path.Split('.'))
            {
                Match m = Regex.Match(part, @"^(\w+)(?:\[(\d+)\])?$");
                var property = node.GetType().GetProperty(m.Groups[1].Value)
                    ?? throw new ArgumentException("No property " + part + " in " + path);
                node = property.GetValue(node);
                if (m.Groups[2].Success)
                    node = ((System.Collections.IList)node)[int.Parse(m.Groups[2].Value)];
            }
            return node;
        }
    }
}
