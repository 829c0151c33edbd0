/*
 * Adds a security principal, given by Account or SID, to a criteria object's principal list, and
 * can also set whether that list is enabled. The entry is built with the parent process's session
 * and the SkipADObjValidation switch, and an equal entry already in the list throws
 * ResourceExists. The proc class registers the model as the "Add CriteriaSecurityPrincipal"
 * command.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels.Assignment;
using RASAdminEngine.Core.OutputModels.Assignment.Criteria;
using RASAdminEngine.Core.OutputModels.Assignment.Criteria.Types.Entry;
using RASAdminEngine.Core.Interfaces;
using System.Management.Automation;

namespace RASAdminEngine.Processes.AssignmentProc.CriteriaProc
{
    public class AddCriteriaSecurityPrincipalProcModel : BaseSetCriteriaProcModel
    {
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string Account { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string SID { get; set; }

        /// <summary>
        /// This option is not exposed in REST, and it is passed unchanged to the entry constructor.
        /// </summary>
        [RASOptions(HiddenInREST = true)]
        public bool SkipADObjValidation { get; set; } = false;

        /// <summary>
        /// Enabled is internal, not a command parameter; when null it leaves the list's current
        /// enabled state as it is.
        /// </summary>
        internal bool? Enabled { get; set; }

        public override bool UpdateObject(BaseCriteria model)
        {
            if (model == null)
            {
                return false;
            }

            // The enabled state is written before the duplicate check, so it is already applied to
            // the model when a duplicate then throws.
            model.SecurityPrincipals.Enabled = Enabled.GetValueOrDefault(model.SecurityPrincipals.Enabled);

            SecurityPrincipalCriteriaEntry newPrincipalEntry = new SecurityPrincipalCriteriaEntry(this.ParentProcess.GetSession(), Account, SID, SkipADObjValidation);

            if (model.SecurityPrincipals.Members.Contains(newPrincipalEntry))
            {
                throw new RASOperationException(ErrorCode.AdminEngine_ResourceExists, ResourceName.IDS_NOT_ALLOWED_TO_ADD_DUPLICATES);
            }

            model.SecurityPrincipals.Members.Add(newPrincipalEntry);

            return true;
        }
    }

    [SignalRCommand("Add", "CriteriaSecurityPrincipal", typeof(AddCriteriaSecurityPrincipalProc), typeof(AddCriteriaSecurityPrincipalProcModel), APIVersion.v5)]
    public class AddCriteriaSecurityPrincipalProc : BaseSetCriteriaProc<AddCriteriaSecurityPrincipalProcModel>
    {
        public AddCriteriaSecurityPrincipalProc(Context context) : base(context)
        {
        }
    }
}
