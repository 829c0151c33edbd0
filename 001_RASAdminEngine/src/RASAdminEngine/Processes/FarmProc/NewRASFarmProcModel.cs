/*
 * Declares the PowerShell input for creating a farm in two parameter sets: Server alone, which is
 * the default, or Server together with Username and Password. Password is held as a SecureString
 * and goes to and from JSON through SecureStringConverter. Restart is an optional switch, and
 * Validate adds no checks beyond the attributes.
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Process;
using System.Management.Automation;
using System.Security;

namespace RASAdminEngine.Processes.FarmProc
{
    public class NewRASFarmProcModel : BaseInputModel
    {
        [ValidateNotNullOrEmpty]
        [Parameter(Mandatory = true, ParameterSetName = ParameterSet.Server)]
        [Parameter(Mandatory = true, ParameterSetName = ParameterSet.ServerCreds)]
        public string Server { get; set; } = string.Empty;

        [ValidateNotNullOrEmpty]
        [Parameter(Mandatory = true, ParameterSetName = ParameterSet.ServerCreds)]
        public string Username { get; set; } = string.Empty;

        /// <summary>
        /// Password has no initializer, so it stays null in the Server set; NewRASFarmProc then
        /// falls back to an empty password.
        /// </summary>
        [ValidateNotNullOrEmpty]
        [Parameter(Mandatory = true, ParameterSetName = ParameterSet.ServerCreds)]
        [Newtonsoft.Json.JsonConverter(typeof(SecureStringConverter))]
        public SecureString Password { get; set; }

        [Parameter(Mandatory = false)]
        internal SwitchParameter Restart { get; set; }

        public override string DefaultParameterSetName()
        {
            return ParameterSet.Server;
        }

        public override bool Validate()
        {
            return true;
        }
    }
}
