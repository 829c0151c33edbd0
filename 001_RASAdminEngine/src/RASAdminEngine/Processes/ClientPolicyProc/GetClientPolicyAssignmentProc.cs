/*
 * Returns only the assignment part of a client policy. The input model requires a policy name and
 * defaults to the "Name" parameter set. The command lets the inherited get-policy process fetch
 * the policy and then returns its Assignment property instead of the policy.
 */
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;

namespace RASAdminEngine.Processes.ClientPolicyProc
{
    public class GetClientPolicyAssignmentProcModel : GetClientPolicyProcModel
    {
        [Parameter(Position = 0, ParameterSetName = "Name", Mandatory = true)]
        [ValidateLength]
        [RASOptions(ObjectSelector = true)]
        public string Name { get { return m_Name; } set { m_Name = value; } }

        public override string DefaultParameterSetName()
        {
            return "Name";
        }
    }

    [SignalRCommand("Get", "ClientPolicyAssignment", typeof(GetClientPolicyAssignmentProc), typeof(GetClientPolicyAssignmentProcModel), APIVersion.v5)]
    public class GetClientPolicyAssignmentProc : GetClientPolicyProc
    {
        public GetClientPolicyAssignmentProc(Context context) : base(context)
        {
        }

        protected override object BeginProcess()
        {
            // The base result is cast to ClientRules, so a result of any other type ends in an
            // invalid cast exception rather than a null return.
            var clientPolicy = (ClientRules)base.BeginProcess();
            return clientPolicy.Assignment;
        }
    }
}
