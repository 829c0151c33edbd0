/*
 * Defines the Get CriteriaTheme command, which returns the theme ids in the resolved criteria. The
 * model first rejects object types that have no themes: client policies, MFA objects and the MFA
 * default settings. It then runs the shared get validation. The process returns the Ids of
 * m_Themes.
 */
#nullable enable annotations
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.Assignment.Criteria;

namespace RASAdminEngine.Processes.AssignmentProc.CriteriaProc
{

    public class GetCriteriaThemeProcModel : BaseGetCriteriaProcModel
    {
        #region Validation
        /// <summary>
        /// Matches the NoThemes bit in the set model, which is part of both the Policies and MFA
        /// masks.
        /// </summary>
        public override bool ValidateInputModel()
        {
            if (ObjType.Equals(CriteriaObjType.ClientPolicy) ||
                ObjType.Equals(CriteriaObjType.MFA))
                throw new RASOperationExceptionWithParams(
                    ErrorCode.AdminEngine_InvalidType,
                    ResourceName.IDS_CRITERIA_IS_NOT_SUPPORTED_BY,
                    "Themes", ObjType);

            // Default objects are selected through DefObjType, so MFA defaults need their own
            // check; the message names them with a fixed label because there is no CriteriaObjType
            // to show.
            if (DefObjType.Equals(CriteriaDefObjType.MFA))
                throw new RASOperationExceptionWithParams(
                    ErrorCode.AdminEngine_InvalidType,
                    ResourceName.IDS_CRITERIA_IS_NOT_SUPPORTED_BY,
                    "Themes", "MFA Default Settings");

            return base.ValidateInputModel();
        }
        #endregion
    }

    [SignalRCommand("Get", "CriteriaTheme",
        typeof(GetCriteriaThemeProc),
        typeof(GetCriteriaThemeProcModel),
        APIVersion.v5)]
    public class GetCriteriaThemeProc : BaseGetCriteriaProc<GetCriteriaThemeProcModel>
    {
        #region constructor
        public GetCriteriaThemeProc(IContext context) : base(context) { }
        #endregion

        /// <summary>
        /// Null criteria throws InvalidData before m_Themes is read.
        /// </summary>
        protected override object GetObject(BaseCriteria criteria)
        {
            if (criteria == null)
                throw new RASOperationException(
                    ErrorCode.AdminEngine_InvalidData,
                    ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            // Returns only the theme ids, not the theme entries.
            return criteria.m_Themes.Ids;
        }
    }
}
