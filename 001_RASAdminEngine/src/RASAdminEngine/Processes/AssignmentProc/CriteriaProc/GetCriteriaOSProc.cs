/*
 * Defines the Get CriteriaOS command, which returns the allowed operating system list of the
 * resolved criteria. Validation is left entirely to the base get model.
 */
#nullable enable annotations
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.Assignment.Criteria;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Processes.SubListObjProc;
using System.Management.Automation;

namespace RASAdminEngine.Processes.AssignmentProc.CriteriaProc
{
    public class GetCriteriaOSProcModel : BaseGetCriteriaProcModel
    {
    }

    [SignalRCommand("Get", "CriteriaOS",
        typeof(GetCriteriaOSProc),
        typeof(GetCriteriaOSProcModel),
        APIVersion.v5)]
    public class GetCriteriaOSProc : BaseGetCriteriaProc<GetCriteriaOSProcModel>
    {
        #region constructor
        public GetCriteriaOSProc(IContext context) : base(context) { }
        #endregion

        /// <summary>
        /// Null criteria throws InvalidData rather than yielding an empty list.
        /// </summary>
        protected override object GetObject(BaseCriteria criteria)
        {
            if (criteria == null)
                throw new RASOperationException(
                    ErrorCode.AdminEngine_InvalidData,
                    ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            // Returns AllowedOSes, the part of the OSs section that lists permitted systems.
            return criteria.OSs.AllowedOSes;
        }
    }
}
