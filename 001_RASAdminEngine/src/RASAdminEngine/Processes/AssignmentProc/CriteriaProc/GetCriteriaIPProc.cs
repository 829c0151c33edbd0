/*
 * Defines the Get CriteriaIP command, which returns the allowed IP list of the resolved criteria.
 * There is no extra validation beyond the base get model.
 */
#nullable enable annotations
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.Assignment.Criteria;
using RASAdminEngine.Core.OutputModels.Assignment.Criteria.Types.Entry;

namespace RASAdminEngine.Processes.AssignmentProc.CriteriaProc
{

    public class GetCriteriaIPProcModel : BaseGetCriteriaProcModel
    {
    }

    [SignalRCommand("Get", "CriteriaIP",
        typeof(GetCriteriaIPProc),
        typeof(GetCriteriaIPProcModel),
        APIVersion.v5)]
    public class GetCriteriaIPProc : BaseGetCriteriaProc<GetCriteriaIPProcModel>
    {
        #region constructor
        public GetCriteriaIPProc(IContext context) : base(context) { }
        #endregion

        /// <summary>
        /// Null criteria throws InvalidData before the IPs section is read.
        /// </summary>
        protected override object GetObject(BaseCriteria criteria)
        {
            if (criteria == null)
                throw new RASOperationException(
                    ErrorCode.AdminEngine_InvalidData,
                    ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            // Only the AllowedIPs list is returned, not the IPs section as a whole.
            return criteria.IPs.AllowedIPs;
        }
    }
}
