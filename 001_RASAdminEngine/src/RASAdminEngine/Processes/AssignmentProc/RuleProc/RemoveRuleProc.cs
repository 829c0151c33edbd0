/*
 * Removes one rule, chosen by RuleId, from the owner that the shared base process selects, which
 * is a published item's filter or a client policy. RemoveRuleProc overrides only the generic
 * update hook and passes the id to the assignment's RemoveRule.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.Assignment;
using RASAdminEngine.Core.OutputModels.Assignment.Rule;
using System.Management.Automation;

namespace RASAdminEngine.Processes.AssignmentProc.RuleProc
{
    public class RemoveRuleProcModel : BaseSetRuleProcModel
    {
        [Parameter(Mandatory = true)]
        [ValidateRange()]
        [RASOptions(ObjectSelector = true)]
        public uint RuleId { get; set; }

        /// <summary>
        /// Turns off the model's missing-parameter check for this command only.
        /// </summary>
        public RemoveRuleProcModel()
        {
            CheckForMissingParameters = false;
        }
    }

    [SignalRCommand("Remove", "Rule", typeof(RemoveRuleProc), typeof(RemoveRuleProcModel), Core.Interfaces.APIVersion.v5)]
    public class RemoveRuleProc : BaseSetRuleProc<RemoveRuleProcModel>
    {
        public RemoveRuleProc(Core.Context context) : base(context) { }
        /// <summary>
        /// The null guard reports an internal parameter failure rather than a not-found error,
        /// since the assignment comes from the base process and not from the user.
        /// </summary>
        protected override void UpdateObject<TRule>(Assignment<TRule> rules)
        {
            if (rules == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            rules.RemoveRule(InputModel.RuleId);
        }
    }

}
