/*
 * Holds the inputs for removing a VDI host under four parameter sets: provider and id, or a piped
 * host object, each with or without credentials. In the id sets ProviderId takes position 0 and Id
 * position 1. In the object sets the host object takes position 0 from the pipeline. Username and
 * Password are mandatory only in the credential sets, and NoUninstall is offered only in the two
 * sets without credentials. ProviderId is a plain uint, so in the object sets it stays 0 until the
 * process copies the object's provider into it. Password is a SecureString read through its own
 * JSON converter, and the switch also has a converter.
 */
using Newtonsoft.Json;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Process;
using System.Management.Automation;
using System.Security;

using static RASAdminEngine.ParameterSetNames;

namespace RASAdminEngine.Processes.VDIHostProc
{
    /// <summary>
    /// This class gets parameters(ProviderId and Id) for removing a VDI host.
    /// </summary>
    public class RemoveVDIHostProcModel : BaseInputModel
    {
        #region parameters

        /// <summary>
        /// ProviderId parameter
        /// </summary>
        [Parameter(Position = 0, Mandatory = true, ParameterSetName = IdParameterSet)]
        [Parameter(Position = 0, Mandatory = true, ParameterSetName = IdWithCredsParameterSet)]
        [ValidateRange]
        [RASOptions(HiddenInREST = true)]
        public uint ProviderId { get; set; }

        /// <summary>
        /// Id parameter
        /// </summary>
        [Parameter(Position = 1, Mandatory = true, ParameterSetName = IdParameterSet)]
        [Parameter(Position = 1, Mandatory = true, ParameterSetName = IdWithCredsParameterSet)]
        [ValidateLength]
        [RASOptions(ObjectSelector = true)]
        public string Id { get; set; }

        /// <summary>
        /// VDIHost object
        /// </summary>
        [Parameter(Position = 0, Mandatory = true, ParameterSetName = InputObjectParameterSet, ValueFromPipeline = true)]
        [Parameter(Position = 0, Mandatory = true, ParameterSetName = InputObjectWithCredsParameterSet, ValueFromPipeline = true)]
        [RASOptions(ObjectSelector = true)]
        public VDIHost InputObject { get; set; }

        /// <summary>
        /// NoUninstall parameter
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = IdParameterSet)]
        [Parameter(Mandatory = false, ParameterSetName = InputObjectParameterSet)]
        [RASOptions(HiddenInREST = true)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter NoUninstall { get; set; }
        /// <summary>
        /// User name.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = IdWithCredsParameterSet)]
        [Parameter(Mandatory = true, ParameterSetName = InputObjectWithCredsParameterSet)]
        [ValidateNotNullOrEmpty]
        [RASOptions(HiddenInREST = true)]
        public string Username { get; set; }

        /// <summary>
        /// The password of the user.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = IdWithCredsParameterSet)]
        [Parameter(Mandatory = true, ParameterSetName = InputObjectWithCredsParameterSet)]
        [ValidatePassword]
        [RASOptions(HiddenInREST = true)]
        [JsonConverter(typeof(SecureStringConverter))]
        public SecureString Password { get; set; }

        #endregion
        /// <summary>
        /// Overrides DefaultParameterSetName to define default parameterset for get command, 
        /// </summary>
        public override string DefaultParameterSetName()
        {
            // Names the set used when the supplied parameters leave the choice open.
            return "Id";
        }
    }
}
