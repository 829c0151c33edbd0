/*
 * Removes a security principal, given by Account, SID or both, from the member list of an
 * assignment criteria object. The model passes the current members and both values to
 * SecurityPrincipalCriteriaEntry.Remove with the parent's session.
 * RemoveCriteriaSecurityPrincipalProc only binds this model to BaseSetCriteriaProc.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.Assignment.Criteria;
using RASAdminEngine.Core.OutputModels.Assignment.Criteria.Types.Entry;
using System.Management.Automation;

namespace RASAdminEngine.Processes.AssignmentProc.CriteriaProc
{
    public class RemoveCriteriaSecurityPrincipalProcModel : BaseSetCriteriaProcModel
    {
        #region Params
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string Account { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string SID { get; set; }
        #endregion

        #region Overridden Methods
        /// <summary>
        /// Returns false for a null model. Otherwise Members is replaced by the list that Remove
        /// returns rather than edited in place, and the method returns true once Remove returns.
        /// </summary>
        public override bool UpdateObject(BaseCriteria model)
        {
            if (model == null)
                return false;

            model.SecurityPrincipals.Members = SecurityPrincipalCriteriaEntry.Remove(ParentProcess.GetSession(), model.SecurityPrincipals.Members, Account, 
                                                                                     SID);
            return true;
        }
        #endregion
    }

    #region Main Process
    [SignalRCommand("Remove", "CriteriaSecurityPrincipal", typeof(RemoveCriteriaSecurityPrincipalProc), typeof(RemoveCriteriaSecurityPrincipalProcModel), APIVersion.v5)]
    public class RemoveCriteriaSecurityPrincipalProc : BaseSetCriteriaProc<RemoveCriteriaSecurityPrincipalProcModel>
    {
        #region Constructor
        public RemoveCriteriaSecurityPrincipalProc(Context context)
            : base(context)
        {
        }
        #endregion
    }
    #endregion
}
