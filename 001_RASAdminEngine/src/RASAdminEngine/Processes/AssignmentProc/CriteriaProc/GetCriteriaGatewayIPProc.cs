/*
 * Defines the Get CriteriaGatewayIP command, which returns the gateway entries of the resolved
 * criteria. It adds no validation of its own, so any object type allowed by the base get model is
 * accepted.
 */
#nullable enable annotations
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.Assignment.Criteria;
using System.Management.Automation;

namespace RASAdminEngine.Processes.AssignmentProc.CriteriaProc
{
    /// <summary>
    /// Empty model: every parameter and check comes from BaseGetCriteriaProcModel.
    /// </summary>
    public class GetCriteriaGatewayIPProcModel : BaseGetCriteriaProcModel
    {
    }

    [SignalRCommand("Get", "CriteriaGatewayIP",
        typeof(GetCriteriaGatewayIPProc),
        typeof(GetCriteriaGatewayIPProcModel),
        APIVersion.v5)]
    public class GetCriteriaGatewayIPProc : BaseGetCriteriaProc<GetCriteriaGatewayIPProcModel>
    {
        #region constructor
        public GetCriteriaGatewayIPProc(IContext context) : base(context) { }
        #endregion

        /// <summary>
        /// Throws InvalidData on null criteria, otherwise hands back the gateway member list as the
        /// command output.
        /// </summary>
        protected override object GetObject(BaseCriteria criteria)
        {
            if (criteria == null)
                throw new RASOperationException(
                    ErrorCode.AdminEngine_InvalidData,
                    ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            return criteria.Gateways.Members;
        }
    }
}
