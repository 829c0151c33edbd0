/*
 * Holds the RAS version as a string, its major, minor and build numbers, the build type and an API
 * version, each settable only inside the assembly.
 */
using System;

using RASAdminEngine.Core.Interfaces;
using RASSerializeLib.Interfaces;
using RASAdminEngine.Core.Attributes;

namespace RASAdminEngine.Core.OutputModels
{
    public class Version: RASBaseGenericObj
    {
        public string       RASVersion  { get; internal set; }
        public uint         Major       { get; internal set; }
        public uint         Minor       { get; internal set; }
        public uint         Build       { get; internal set; }
        public BuildType    BuildType   { get; internal set; }
        /// <summary>
        /// This attribute keeps APIVersion out of REST output.
        /// </summary>
        [RASOptions(HiddenInREST = true)]
        public APIVersion   APIVersion  { get; internal set; } // Obsolete - Don't use it! Corresponds with Version.

        internal override string GetObjectTableDesc()
        {
            return "Remote Application Server (RAS) Version";
        }
    }
}
