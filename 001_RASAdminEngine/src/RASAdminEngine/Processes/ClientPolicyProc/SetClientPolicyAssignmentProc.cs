/*
 * Changes the default assignment type of an existing client policy, then defers to the base model
 * for its other settings. The process is the generic list-object update for ClientRules.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.Assignment;
using RASAdminEngine.Core.Process;
using System.Management.Automation;

namespace RASAdminEngine.Processes.ClientPolicyProc
{
    public class SetClientPolicyAssignmentProcModel : BaseSetClientPolicyProcModel
    {
        [Parameter(Mandatory = false)]
        public DefaultAssignmentType? Default { get; set; }

        public override string DefaultParameterSetName()
        {
            return "Id";
        }

        public override bool UpdateObject(ClientRules model)
        {
            if (model == null)
                return false;

            // Leaving Default unset (null) keeps the policy's current default; only an explicit
            // value replaces it.
            model.Assignment.Default = Default ?? model.Assignment.Default;

            // The assignment change is made on the model before the base update runs, so both sets
            // of changes land on the same object.
            return base.UpdateObject(model);
        }
    }

    [SignalRCommand("Set", "ClientPolicyAssignment", typeof(SetClientPolicyAssignmentProc), typeof(SetClientPolicyAssignmentProcModel), APIVersion.v5)]
    public class SetClientPolicyAssignmentProc : SetListObjProc<SetClientPolicyAssignmentProcModel, ClientRules>
    {
        public SetClientPolicyAssignmentProc(Core.Context context) : base(context, RASObject.ClientRules)
        {
        }
    }


}
