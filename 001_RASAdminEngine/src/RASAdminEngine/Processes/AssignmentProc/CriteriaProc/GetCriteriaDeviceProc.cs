/*
 * Defines the Get CriteriaDevice command, which returns the device entries of an object's
 * criteria. The model rejects client policies before the shared get validation runs. The process
 * then returns the m_Devices member list of the criteria that the base process resolved.
 */
#nullable enable annotations
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.Assignment.Criteria.Types.Entry;
using RASAdminEngine.Core.OutputModels.Assignment.Criteria;

namespace RASAdminEngine.Processes.AssignmentProc.CriteriaProc
{
    /// <summary>
    /// Client policies use computers rather than devices, the same rule that UseComputers expresses
    /// for set commands.
    /// </summary>
    public class GetCriteriaDeviceProcModel : BaseGetCriteriaProcModel
    {
        #region Validation
        public override bool ValidateInputModel()
        {
            if (ObjType.Equals(CriteriaObjType.ClientPolicy))
                throw new RASOperationExceptionWithParams(
                    ErrorCode.AdminEngine_InvalidType,
                    ResourceName.IDS_CRITERIA_IS_NOT_SUPPORTED_BY,
                    "Devices", ObjType);

            return base.ValidateInputModel();
        }
        #endregion
    }

    /// <summary>
    /// Registers the command name with its process and model types for API v5.
    /// </summary>
    [SignalRCommand("Get", "CriteriaDevice",
        typeof(GetCriteriaDeviceProc),
        typeof(GetCriteriaDeviceProcModel),
        APIVersion.v5)]
    public class GetCriteriaDeviceProc : BaseGetCriteriaProc<GetCriteriaDeviceProcModel>
    {
        #region constructor
        public GetCriteriaDeviceProc(IContext context) : base(context) { }
        #endregion
        /// <summary>
        /// A null criteria throws InvalidData rather than returning an empty result.
        /// </summary>
        protected override object GetObject(BaseCriteria criteria)
        {
            if (criteria == null)
                throw new RASOperationException(
                    ErrorCode.AdminEngine_InvalidData,
                    ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            // Returns the Members collection itself rather than a copy built here.
            return criteria.m_Devices.Members;
        }
    }
}
