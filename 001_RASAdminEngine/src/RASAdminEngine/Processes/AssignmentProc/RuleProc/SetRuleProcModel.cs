/*
 * Holds the input for changing an existing rule. All editable values are optional, and only the
 * ones supplied overwrite the rule. A Priority value moves the rule within the full rule list that
 * the parent SetRuleProc provides.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.Assignment.Rule;
using System.Management.Automation;

namespace RASAdminEngine.Processes.AssignmentProc.RuleProc
{
    public class SetRuleProcModel : BaseSetRuleProcModel
    {
        [Parameter(Mandatory = true)]
        [ValidateRange()]
        [RASOptions(ObjectSelector = true)]
        public uint RuleId { get; set; }

        [Parameter(Mandatory = false)]
        public bool? Enabled { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength()]
        public string RuleName { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateDescription()]
        public string Description { get; set; }

        [Parameter(Mandatory = false)]
        public MoveDirection? Priority { get; set; }

        /// <summary>
        /// Enabled, Name and Description are written before any priority move.
        /// </summary>
        public override bool UpdateObject(BaseRule model)
        {
            if (model == null) return false;

            // A null Enabled keeps the current value.
            model.Enabled = Enabled ?? model.Enabled;
            // A null or empty RuleName is ignored, so a name cannot be cleared, whereas an empty
            // Description is applied and clears it.
            if (!string.IsNullOrEmpty(RuleName)) model.Name = RuleName;
            if (Description != null) model.Description = Description;
            // The model must run under a SetRuleProc parent; under any other parent this cast
            // throws InvalidCastException.
            if (Priority.HasValue) model.ChangePriority(((SetRuleProc)ParentProcess).GetRules(), Priority.Value);

            return true;
        }
    }
}
