// Stand-in for the maker's Severity library: a named trace source (traces are dropped).
using System.Diagnostics;

namespace PRIRORA.Severity
{
    public partial class SeverityTraceSource
    {
        public SeverityTraceSource(string name)
        {
        }

        public void TraceEvent(TraceEventType eventType, int id, string format, params object[] args)
        {
        }
    }
}
