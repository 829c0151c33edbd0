/*
 * Adds one new rule to the rule list of a published item's filter or a client policy, whichever
 * owner the shared base process selects. AddRuleProc creates an empty rule of the owner's rule
 * type and has AddRuleProcModel copy Enabled, RuleName and Description onto it. It then appends
 * the rule to the assignment passed in by the base class.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.Assignment;
using RASAdminEngine.Core.OutputModels.Assignment.Rule;
using System;
using System.Management.Automation;

namespace RASAdminEngine.Processes.AssignmentProc.RuleProc
{
    public class AddRuleProcModel : BaseSetRuleProcModel
    {
        [Parameter(Mandatory = false)]
        public bool Enabled { get; set; } = true;

        [Parameter(Mandatory = true)]
        [ValidateLength()]
        public string RuleName { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateDescription()]
        public string Description { get; set; } = "";

        /// <summary>
        /// Copies all three values unconditionally, so an omitted Enabled gives true and an omitted
        /// Description gives an empty string; a null model returns false instead of throwing.
        /// </summary>
        public override bool UpdateObject(BaseRule model)
        {
            if (model == null) return false;

            model.Enabled = Enabled;
            model.Name = RuleName;
            model.Description = Description;
            return true;
        }
    }
    [SignalRCommand("Add", "Rule", typeof(AddRuleProc), typeof(AddRuleProcModel), Core.Interfaces.APIVersion.v5)]
    public class AddRuleProc : BaseSetRuleProc<AddRuleProcModel>
    {
        public AddRuleProc(Core.Context context) : base(context) { }

        protected override void UpdateObject<TRule>(Assignment<TRule> rules)
        {
            if (rules == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            // The new() constraint inherited from the base signature is what allows
            // Activator.CreateInstance to build the concrete rule type, such as the client policy
            // rule class.
            var rule = Activator.CreateInstance<TRule>();
            // The result of UpdateObject is not checked here, because the rule was just created
            // and is never null.
            InputModel.UpdateObject(rule);
            rules.AddRule(rule);
        }

    }
}
