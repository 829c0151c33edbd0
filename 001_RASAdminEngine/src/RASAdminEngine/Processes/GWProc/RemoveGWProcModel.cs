/*
 * Holds the bound input for the GW removal across six parameter sets. Server, Id and InputObject
 * each pick the target a different way, and each has a WithCreds twin that makes Username and
 * Password mandatory. NoUninstall exists only in the three sets without credentials. Apart from
 * InputObject, every parameter is hidden from REST.
 */
using Newtonsoft.Json;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Process;
using System;
using System.Management.Automation;
using System.Security;

namespace RASAdminEngine.Processes.GWProc
{
    public class RemoveGWProcModel : BaseInputModel
    {
        [Parameter(ParameterSetName = "Server", Mandatory = true, Position = 0)]
        [Parameter(ParameterSetName = "ServerWithCreds", Mandatory = true, Position = 0)]
        [HiddenInREST]
        [RASAdminEngine.Core.Attributes.ValidateLength(1, 255)]
        public string Server { get; set; }

        /// <summary>
        /// Optional. When omitted it keeps the uint default of 0, and that value is passed as-is to
        /// the name lookup.
        /// </summary>
        [Parameter(ParameterSetName = "Server", Mandatory = false, Position = 1)]
        [Parameter(ParameterSetName = "ServerWithCreds", Mandatory = false, Position = 1)]
        [HiddenInREST]
        [RASAdminEngine.Core.Attributes.ValidateRange(1, UInt32.MaxValue)]
        public uint SiteId { get; set; }

        [Parameter(ParameterSetName = "Id", Mandatory = true, Position = 0)]
        [Parameter(ParameterSetName = "IdWithCreds", Mandatory = true, Position = 0)]
        [HiddenInREST]
        [RASAdminEngine.Core.Attributes.ValidateRange(1, UInt32.MaxValue)]
        public uint Id { get; set; }

        /// <summary>
        /// The WithCreds sets do not offer this switch, so there it stays false and an uninstall is
        /// always requested.
        /// </summary>
        [Parameter(ParameterSetName = "Server", Mandatory = false)]
        [Parameter(ParameterSetName = "Id", Mandatory = false)]
        [Parameter(ParameterSetName = "InputObject", Mandatory = false)]
        [HiddenInREST]
        public SwitchParameter NoUninstall { get; set; }

        [Parameter(ParameterSetName = "ServerWithCreds", Mandatory = true)]
        [Parameter(ParameterSetName = "IdWithCreds", Mandatory = true)]
        [Parameter(ParameterSetName = "InputObjectWithCreds", Mandatory = true)]
        [RASAdminEngine.Core.Attributes.ValidateNotNullOrEmpty]
        [HiddenInREST]
        public string Username { get; set; }

        /// <summary>
        /// SecureStringConverter handles JSON conversion, and the process turns the value into a
        /// plain string only when it is non-empty.
        /// </summary>
        [Parameter(ParameterSetName = "ServerWithCreds", Mandatory = true)]
        [Parameter(ParameterSetName = "IdWithCreds", Mandatory = true)]
        [Parameter(ParameterSetName = "InputObjectWithCreds", Mandatory = true)]
        [RASAdminEngine.Core.Attributes.ValidateNotNullOrEmpty]
        [JsonConverter(typeof(SecureStringConverter))]
        [HiddenInREST]
        public SecureString Password { get; set; }

        /// <summary>
        /// Binds from the pipeline and is the only parameter not hidden in REST.
        /// </summary>
        [Parameter(ParameterSetName = "InputObject", Mandatory = true, ValueFromPipeline = true, Position = 0)]
        [Parameter(ParameterSetName = "InputObjectWithCreds", Mandatory = true, ValueFromPipeline = true, Position = 0)]
        public GW InputObject { get; set; }

        public override string DefaultParameterSetName()
        {
            // Id is used when the bound arguments do not settle the parameter set.
            return "Id";
        }

        public override bool Validate()
        {
            // Only the parameter attributes check the input; no extra rules between fields are
            // enforced here.
            return true;
        }
    }
}
