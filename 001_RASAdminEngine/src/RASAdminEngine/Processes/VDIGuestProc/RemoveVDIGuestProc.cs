/*
 * Input model for removing a guest from a VDI host. It uses the same four parameter sets as guest
 * creation: host id plus guest Id, or a VDIGuest from the pipeline, each with or without
 * credentials. Attribute checks do all validation, since Validate accepts everything.
 */
using Newtonsoft.Json;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Process;
using System;
using System.Management.Automation;

namespace RASAdminEngine.Processes.VDIGuestProc
{
    public class RemoveVDIGuestProcModel : BaseInputModel
    {
        [Parameter(ParameterSetName = "Id", Mandatory = true, Position = 0)]
        [Parameter(ParameterSetName = "IdWithCreds", Mandatory = true, Position = 0)]
        [ValidateRange(1, UInt32.MaxValue)]
        [HiddenInREST]
        public UInt32 VDIHostId { get; set; }

        [Parameter(ParameterSetName = "Id", Mandatory = true, Position = 1)]
        [Parameter(ParameterSetName = "IdWithCreds", Mandatory = true, Position = 1)]
        [HiddenInREST]
        public String Id { get; set; }

        [Parameter(ParameterSetName = "InputObject", Mandatory = true, Position = 0, ValueFromPipeline = true)]
        [Parameter(ParameterSetName = "InputObjectWithCreds", Mandatory = true, Position = 0, ValueFromPipeline = true)]
        [HiddenInREST]
        public VDIGuest InputObject { get; set; }

        /// <summary>
        /// NoUninstall can be given only in the sets without credentials.
        /// </summary>
        [Parameter(ParameterSetName = "Id", Mandatory = false)]
        [Parameter(ParameterSetName = "InputObject", Mandatory = false)]
        [HiddenInREST]
        public SwitchParameter NoUninstall { get; set; }

        /// <summary>
        /// In the credential sets both Username and Password are required and non-empty; Password
        /// is read from JSON through SecureStringConverter.
        /// </summary>
        [Parameter(ParameterSetName = "IdWithCreds", Mandatory = true)]
        [Parameter(ParameterSetName = "InputObjectWithCreds", Mandatory = true)]
        [HiddenInREST]
        [ValidateNotNullOrEmpty]
        public string Username { get; set; }

        [Parameter(ParameterSetName = "IdWithCreds", Mandatory = true)]
        [Parameter(ParameterSetName = "InputObjectWithCreds", Mandatory = true)]
        [ValidateNotNullOrEmpty]
        [HiddenInREST]
        [JsonConverter(typeof(SecureStringConverter))]
        public System.Security.SecureString Password { get; set; }

        /// <summary>
        /// A call that names no set is bound as host id plus guest Id.
        /// </summary>
        public override string DefaultParameterSetName()
        {
            return "Id";
        }

        public override bool Validate()
        {
            return true;
        }
    }

}
