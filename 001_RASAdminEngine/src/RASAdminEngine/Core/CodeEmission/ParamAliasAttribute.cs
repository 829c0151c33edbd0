using System;

namespace RASAdminEngine.Core.CodeEmission
{
    /// <summary>
    /// Parameter alias of a property for an API version.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = false, AllowMultiple = true)]
    public class ParamAliasAttribute : Attribute
    {
        /// <summary>
        /// Several aliases may apply to one property. All of those at or above the requested
        /// version go into one PowerShell Alias attribute.
        /// </summary>
        public string Alias { get; }

        public Interfaces.APIVersion APIVersion { get; }

        public ParamAliasAttribute(string alias, Interfaces.APIVersion apiver)
        {
            Alias = alias;
            APIVersion = apiver;
        }
    }
}
