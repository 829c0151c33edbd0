using RASAdminEngine.Core.Interfaces;
using System;
using System.Collections.Generic;

namespace RASAdmin.Attributes
{
    /// <summary>
    /// CmdletAlias Attribute
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = true)]
    public sealed class CmdletAliasAttribute : Attribute
    {
        readonly List<string> _FullNames;
        /// <summary>
        /// A collection of alias in full format
        /// </summary>
        public List<string> FullNames
        {
            get
            {
                return _FullNames;
            }
        }

        /// <summary>
        /// The version this cmdlet alias was introduced
        /// </summary>
        public APIVersion APIVersion { get; private set; }


        /// <param name="verb">Verb</param>
        /// <param name="names">Aliases of the cmdlet name</param>
        /// <param name="apiVersion">Indicates which version the aliases were added</param>
        internal CmdletAliasAttribute(string verb, string[] names, APIVersion apiVersion)
        {
            _FullNames = new List<string>();
            // An empty names array leaves FullNames empty; a null one throws.
            foreach (var item in names)
            {
                // Verb and alias are joined with a hyphen, so "Get" and "RASAVDSKU" give
                // "Get-RASAVDSKU".
                _FullNames.Add(verb + "-" + item);
            }

            // All aliases from one attribute share this version, so aliases added in a later
            // version go in another instance of the attribute.
            APIVersion = apiVersion;
        }


        /// <param name="verb">Verb</param>
        /// <param name="name">An alias of the cmdlet name</param>
        /// <param name="apiVersion">Indicates which version the aliases were added</param>
        public CmdletAliasAttribute(string verb, string name, APIVersion apiVersion)
        {
            _FullNames = new List<string>();
            // This overload always yields exactly one full name.
            _FullNames.Add(verb + "-" + name);

            APIVersion = apiVersion;
        }
    }
}
