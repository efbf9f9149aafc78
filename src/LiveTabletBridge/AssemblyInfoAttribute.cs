/*
 * Sets the assembly's version metadata and CLS compliance, and exposes internals to the test
 * assembly; the attribute declared here ignores its string argument.
 */
using System.Reflection;
using System.Runtime.CompilerServices;
using System;

[assembly: AssemblyVersion("5.1.0.*")]
[assembly: AssemblyFileVersion("5.1.0")]
[assembly: CLSCompliant(true)]
[assembly: InternalsVisibleTo("LiveTabletBridge.Tests")]

namespace LiveTabletBridge
{
    internal class AssemblyInfoAttribute : Attribute
    {
        public AssemblyInfoAttribute(string str)
        { }
    }

}
