using System;

namespace RASAdminEngine.Core.CodeEmission
{
    /// <summary>
    /// Name a type or property carried in an earlier API version.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property, Inherited = false, AllowMultiple = true)]
    public class LegacyNameAttribute : Attribute
    {
        /// <summary>
        /// AllowMultiple lets one member carry a name per API version. CopyType uses the first one
        /// at or above the requested version.
        /// </summary>
        public string Alias { get; }

        public Interfaces.APIVersion APIVersion { get; }

        public LegacyNameAttribute(string alias, Interfaces.APIVersion apiVersion)
        {
            Alias = alias;
            APIVersion = apiVersion;
        }
    }
}
