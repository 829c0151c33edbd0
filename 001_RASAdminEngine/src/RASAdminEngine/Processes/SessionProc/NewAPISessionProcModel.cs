/*
 * Defines the inputs for opening an API session, split into two parameter sets: Credentials, where
 * Username and Password are required at positions 0 and 1 and Retries and Force are optional, and
 * TokenAuthentication, which takes only AuthToken. Credentials is the default set. The derived
 * model adds a Server parameter that reads and writes the internal m_Server field, so the base
 * model carries a server value without exposing it as a parameter.
 */
using System.Security;
using System.Management.Automation;
using Newtonsoft.Json;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Extensions;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Services;

namespace RASAdminEngine.Processes.SessionProc
{
    public class NewAPISessionProcModel : BaseInputModel
    {
        /// <summary>
        /// Mandatory only within the Credentials set, so calls bound through TokenAuthentication
        /// need not supply it.
        /// </summary>
        [Parameter(Mandatory = true, Position = 0, ParameterSetName = "Credentials")]
        [ValidateLength]
        [ValidateNotNullOrEmpty]
        public string Username { get; set; } = null;

        [Parameter(Mandatory = true, Position = 1, ParameterSetName = "Credentials")]
        [ValidatePassword]
        [JsonConverterAttribute(typeof(SecureStringConverter))]
        public SecureString Password { get; set; } = null;

        [Parameter(Mandatory = false, ParameterSetName = "Credentials")]
        [ValidateRange]
        [RASOptions(HiddenInREST = true)]
        public uint Retries { get; set; } = 0;

        [Parameter(Mandatory = false, ParameterSetName = "Credentials")]
        [RASOptions(HiddenInREST = true)]
        [JsonConverterAttribute(typeof(SwitchParameterConverter))]
        public SwitchParameter Force { get; set; } = false;

        [RASOptions(HiddenInREST = true)]
        public bool LocalAuth { get; set; } = false;

        /// <summary>
        /// Defaults to true, while the other hidden flags in this model default to false.
        /// </summary>
        [RASOptions(HiddenInREST = true)]
        public bool Refresh { get; set; } = true;

        [Parameter(Mandatory = false, ParameterSetName = "TokenAuthentication", DontShow = true)]
        [ValidateLength(0, 255)]
        // Used in handling multiple clients with same session credentials
        public string AuthToken { get; set; } = null;

        [RASOptions(HiddenInREST = true)]
        public Language Language { get; set; } = Language.English;

        public override string DefaultParameterSetName()
        {
            return "Credentials";
        }

        /// <summary>
        /// Internal backing store with no Parameter attribute; within these types it is set through
        /// Server in NewSessionProcModel.
        /// </summary>
        internal string m_Server { get; set; } = null;
    }

    public class NewSessionProcModel : NewAPISessionProcModel
    {
        [Parameter(Mandatory = false, Position = 2, ParameterSetName = "Credentials")]
        [ValidateServer]
        [RASOptions(HiddenInREST = true)]
        public string Server
        {
            set { m_Server = value; }
            get { return m_Server; }
        }

        /// <summary>
        /// Carries no ParameterSetName, so it belongs to every parameter set, including
        /// TokenAuthentication.
        /// </summary>
        [Parameter(Mandatory = false, DontShow = true)]
        [RASOptions(HiddenInREST = true)]
        [JsonConverterAttribute(typeof(SwitchParameterConverter))]
        public SwitchParameter Details { get; set; }
    }
}
