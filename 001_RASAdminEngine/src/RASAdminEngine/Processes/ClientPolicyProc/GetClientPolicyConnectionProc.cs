/*
 * Lists the secondary connections of one client policy. The model keeps the inherited name and id
 * selectors but defaults to "Id". The command loads the policy through the generic list-object
 * process for ClientRules and returns its connection list rather than the policy.
 */
using RASAdminEngine.Core;
using System.Management.Automation;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;

namespace RASAdminEngine.Processes.ClientPolicyProc
{
    public class GetClientPolicyConnectionProcModel : GetClientPolicyProcModel
    {
        public override string DefaultParameterSetName()
        {
            return "Id";
        }
    }

    [SignalRCommand("Get", "ClientPolicyConnection", typeof(GetClientPolicyConnectionProc), typeof(GetClientPolicyConnectionProcModel), APIVersion.v5)]
    public class GetClientPolicyConnectionProc : GetListObjProc<GetClientPolicyConnectionProcModel, ClientRules>
    {
        public GetClientPolicyConnectionProc(Context context) : base(context, RASObject.ClientRules)
        {
        }


        protected override object BeginProcess()
        {
            var clientPolicy = (ClientRules)base.BeginProcess();
            // An empty connection list is returned as it is; no error is raised for a policy
            // without secondary connections.
            return clientPolicy.ClientPolicy.Session.SecondaryConnections.ConnectionList;
        }
    }
}
