// Stand-in for Microsoft Enterprise Library's Common block, which the package registry here does
// not serve: only the attribute that the logging plug-ins are marked with.
using System;

namespace Microsoft.Practices.EnterpriseLibrary.Common.Configuration
{
    /// <summary>
    /// Names the configuration data type that describes a plug-in.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ConfigurationElementTypeAttribute : Attribute
    {
        public ConfigurationElementTypeAttribute(Type configurationType)
        {
        }
    }
}
