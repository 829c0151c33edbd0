/*
 * Updates one rule within an object's rule assignment. UpdateObject copies the assignment's typed
 * rules into a BaseRule list, finds the single rule whose Id equals InputModel.RuleId, and lets
 * the input model change that rule in place. It then writes a new list, cast back to the rule
 * type, onto the assignment. The working list stays available through GetRules after the call.
 */
using System.Collections.Generic;
using System.Linq;
using RASAdminEngine.Core;
using System.Management.Automation;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.Assignment;
using RASAdminEngine.Core.OutputModels.Assignment.Rule;
using RASAdminEngine.Processes.SubListObjProc;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.AssignmentProc.RuleProc
{
    [SignalRCommand("Set", "Rule", typeof(SetRuleProc), typeof(SetRuleProcModel), APIVersion.v5)]
    public class SetRuleProc : BaseSetRuleProc<SetRuleProcModel>
    {
        #region Private Properties

        /// <summary>
        /// Holds the list from the latest UpdateObject call; it is null until UpdateObject has run.
        /// </summary>
        private List<BaseRule> Rules { get; set; }

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="context"></param>
        public SetRuleProc(Context context) : base(context)
        {
        }

        #region Internal methods

        internal List<BaseRule> GetRules()
        {
            return Rules;
        }

        #endregion

        protected override void UpdateObject<TRule>(Assignment<TRule> rules)
        {
            if (rules == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            // Store rules back in a Rule list.
            Rules = rules.Rules.Cast<BaseRule>().ToList();

            // If no rule has RuleId the result is null and ObjectNotFound is thrown; more than one
            // match would make SingleOrDefault throw InvalidOperationException.
            BaseRule foundRule = Rules.Where(x => x.Id == InputModel.RuleId).SingleOrDefault();
            if (foundRule == null)
                throw new RASOperationException(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_ENTRY_NOT_IN_LIST);

            // Update the rule
            InputModel.UpdateObject(foundRule);

            // Replace current rules
            rules.Rules = Rules.Cast<TRule>().ToList();
        }
    }
}
