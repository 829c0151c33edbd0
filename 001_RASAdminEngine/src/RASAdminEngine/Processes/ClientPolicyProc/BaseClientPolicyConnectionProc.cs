/*
 * Shared input model for the client policy connection commands: on top of the policy selectors it
 * inherits, each such command must be given a connection mode, a server name checked by
 * ValidateLength and a port.
 */
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels;
using ClientRulesPolicy = RASAdminEngine.Core.OutputModels.ClientRulesPolicy;

namespace RASAdminEngine.Processes.ClientPolicyProc
{
    public class BaseClientPolicyConnectionProcModel : BaseSetClientPolicyProcModel
    {
        [Parameter(Mandatory = true)]
        public ClientRulesPolicy.Session.Mode Mode { get; set; }

        [Parameter(Mandatory = true)]
        [ValidateLength]
        public string Server { get; set; }

        [Parameter(Mandatory = true)]
        public uint ServerPort { get; set; }
    }
}
