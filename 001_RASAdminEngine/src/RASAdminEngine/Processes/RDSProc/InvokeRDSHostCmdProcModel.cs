/*
 * Defines the input for running an RDSCmd against one RDS host. The host is chosen by server name
 * with an optional site, by id, or by a piped RDSHost. Command must be supplied in every set. The
 * default set is "Id".
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Process;
using ParameterAttribute = System.Management.Automation.ParameterAttribute;

namespace RASAdminEngine.Processes.RDSProc
{
    public class InvokeRDSHostCmdProcModel : BaseInputModel
    {
        /// <summary>
        /// Both RDSServer and Command are marked hidden in REST. A REST caller therefore has to
        /// select the host through Id or InputObject.
        /// </summary>
        [Parameter(ParameterSetName = "Server", Mandatory = true, Position = 0)]
        [ValidateServer]
        [RASOptions(HiddenInREST = true)]
        public string RDSServer { get; set; }

        [Parameter(ParameterSetName = "Server", Mandatory = false, Position = 1)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; }

        [Parameter(ParameterSetName = "Id", Mandatory = true, Position = 0)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint Id { get; set; }

        /// <summary>
        /// Mandatory in its set, so a pipeline of RDSHost objects selects each target host.
        /// </summary>
        [Parameter(ParameterSetName = "InputObject", Mandatory = true, ValueFromPipeline = true, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public RDSHost InputObject { get; set; }

        /// <summary>
        /// Declared without a ParameterSetName, so it belongs to all sets and is required alongside
        /// whichever host selector is used.
        /// </summary>
        [Parameter(Mandatory = true)]
        [RASOptions(HiddenInREST = true)]
        public RDSCmd Command { get; set; }

        /// <see cref="BaseInputModel.DefaultParameterSetName()" />
        public override string DefaultParameterSetName() => "Id";
    }
}
