/*
 * Declares the parameters for deleting an RDS server in six parameter sets: server name, id or
 * pipeline object, each with and without credentials. The sets with credentials require both a
 * user name and a password. Only the sets without credentials accept NoUninstall.
 */
using System;
using System.Security;

using Newtonsoft.Json;

using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Parsing;
using System.Management.Automation;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.RDSProc
{
    public class RemoveRDSProcModel : BaseInputModel
    {
        [Parameter(ParameterSetName = "Server",Position = 0,Mandatory = true)]
        [Parameter(ParameterSetName = "ServerWithCreds",Position = 0,Mandatory = true)]
        [ValidateLength(1,255)]
        [HiddenInREST]
        public String Server { get; set; }

        /// <summary>
        /// Holds 0 when omitted; the range only applies when the parameter is bound.
        /// </summary>
        [Parameter(ParameterSetName = "Server",Mandatory = false,Position = 1)]
        [Parameter(ParameterSetName = "ServerWithCreds",Mandatory = false,Position = 1)]
        [ValidateRange(1, UInt32.MaxValue)]
        [HiddenInREST]
        public uint SiteId { get; set; }

        [Parameter(ParameterSetName = "Id",Position = 0,Mandatory = true)]
        [Parameter(ParameterSetName = "IdWithCreds",Position = 0,Mandatory = true)]
        [ValidateRange(1, UInt32.MaxValue)]
        [HiddenInREST]
        public uint Id { get; set; }

        /// <summary>
        /// Offered only in the sets without credentials, so supplying credentials together with
        /// NoUninstall matches no set.
        /// </summary>
        [Parameter(ParameterSetName = "Server",Mandatory = false)]
        [Parameter(ParameterSetName = "Id",Mandatory = false)]
        [Parameter(ParameterSetName = "InputObject",Mandatory = false)]
        [HiddenInREST]
        public SwitchParameter NoUninstall { get; set; }

        [Parameter(ParameterSetName = "ServerWithCreds",Mandatory = true)]
        [Parameter(ParameterSetName = "IdWithCreds",Mandatory = true)]
        [Parameter(ParameterSetName = "InputObjectWithCreds",Mandatory = true)]
        [ValidateNotNullOrEmpty]
        [HiddenInREST]
        public String Username { get; set; }
        
        /// <summary>
        /// Kept as a SecureString and read from JSON through SecureStringConverter; the process
        /// turns it into plain text only just before deleting.
        /// </summary>
        [Parameter(ParameterSetName = "ServerWithCreds",Mandatory = true)]
        [Parameter(ParameterSetName = "IdWithCreds",Mandatory = true)]
        [Parameter(ParameterSetName = "InputObjectWithCreds",Mandatory = true)]
        [ValidateNotNullOrEmpty]
        [HiddenInREST]
        [JsonConverter(typeof(SecureStringConverter))]
        public SecureString Password { get; set; }

        /// <summary>
        /// The object can arrive from the pipeline, with or without credentials.
        /// </summary>
        [Parameter(ParameterSetName = "InputObject", ValueFromPipeline = true,Position = 0,Mandatory = true)]
        [Parameter(ParameterSetName = "InputObjectWithCreds", ValueFromPipeline = true,Position = 0,Mandatory = true)]
        public RDS InputObject { get; set; }

        /// <summary>
        /// Id is the set used when the bound parameters do not select one.
        /// </summary>
        public override string DefaultParameterSetName() { return "Id"; }

        public override bool Validate()
        {
            return true;
        }
    }


}
