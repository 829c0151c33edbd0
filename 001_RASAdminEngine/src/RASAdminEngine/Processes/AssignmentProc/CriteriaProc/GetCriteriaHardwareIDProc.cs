/*
 * Defines the Get CriteriaHardwareID command, which returns the hardware id entries of the
 * resolved criteria. It has no extra validation, so object selection and checks are those of the
 * base get model.
 */
#nullable enable annotations
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.Assignment.Criteria;

namespace RASAdminEngine.Processes.AssignmentProc.CriteriaProc
{

    public class GetCriteriaHardwareIDProcModel : BaseGetCriteriaProcModel
    {
    }

    /// <summary>
    /// Registered for API v5 as the Get verb with noun CriteriaHardwareID.
    /// </summary>
    [SignalRCommand("Get", "CriteriaHardwareID",
        typeof(GetCriteriaHardwareIDProc),
        typeof(GetCriteriaHardwareIDProcModel),
        APIVersion.v5)]
    public class GetCriteriaHardwareIDProc : BaseGetCriteriaProc<GetCriteriaHardwareIDProcModel>
    {
        #region constructor
        public GetCriteriaHardwareIDProc(IContext context) : base(context) { }
        #endregion
        /// <summary>
        /// Null criteria throws InvalidData; otherwise the HardwareIDs member list is the output.
        /// </summary>
        protected override object GetObject(BaseCriteria criteria)
        {
            if (criteria == null)
                throw new RASOperationException(
                    ErrorCode.AdminEngine_InvalidData,
                    ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            return criteria.HardwareIDs.Members;
        }
    }
}
