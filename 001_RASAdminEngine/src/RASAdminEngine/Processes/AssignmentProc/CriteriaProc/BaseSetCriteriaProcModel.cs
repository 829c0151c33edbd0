/*
 * Defines the parameters and checks shared by every criteria set or remove command. An object is
 * chosen by Name, Id or InputObject, or a site default by DefObjType. RuleId picks the rule inside
 * assignments. ValidateInputModel turns the object type into a CriteriaFlags mask. It then rejects
 * any criteria section that a derived model has marked as supplied but that the type does not
 * support. Derived models set the protected HasValue flags before calling the base
 * ValidateInputModel, and they put the actual edit in UpdateObject.
 */
#nullable enable annotations
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.Assignment.Criteria;
using RASAdminEngine.Core.OutputModels.Assignment.Rule;
using RASAdminEngine.Core.OutputModels.MFA;
using RASAdminEngine.Processes.SubListObjProc;
using System;
using System.Linq;
using System.Management.Automation;

namespace RASAdminEngine.Processes.AssignmentProc.CriteriaProc
{
    /// <summary>
    /// Property values are kept in the base fields (m_Name, m_SiteId, m_Id, m_InputObject,
    /// m_ObjType, m_DefObjType), which the base process reads.
    /// </summary>
    public class BaseSetCriteriaProcModel : Processes.SubListObjProc.SetSubListObjProcModel<BaseCriteria>
    {
        #region ListObj params

        [Parameter(ParameterSetName = "Name",
            Mandatory = true, Position = 0)]
        [ValidateLength]
        [RASOptions(ObjectSelector = true)]
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        /// <summary>
        /// SiteId is optional in both the Name and Default sets; it is not a parameter in the Id or
        /// InputObject sets.
        /// </summary>
        [Parameter(ParameterSetName = "Name",
            Mandatory = false, Position = 1)]
        [Parameter(ParameterSetName = "Default",
            Mandatory = false, Position = 1)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId
        {
            get { return m_SiteId; }
            set { m_SiteId = value; }
        }

        [Parameter(ParameterSetName = "Id",
            Mandatory = true, Position = 0)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        [Parameter(ParameterSetName = "InputObject",
            Mandatory = true, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public RASListObj InputObject
        {
            get { return m_InputObject; }
            set { m_InputObject = value; }
        }

        /// <summary>
        /// The public CriteriaObjType is stored as the wider RASObject through a cast, so the two
        /// enums must keep matching numeric values.
        /// </summary>
        [Parameter(ParameterSetName = "Name",
            Mandatory = true)]
        [Parameter(ParameterSetName = "Id",
            Mandatory = true)]
        [RASOptions(ObjectSelector = true)]
        public CriteriaObjType ObjType
        {
            get { return (CriteriaObjType)m_ObjType; }
            set { m_ObjType = (RASObject)value; }
        }
        #endregion

        #region default param
        /// <summary>
        /// Same pattern as ObjType: CriteriaDefObjType is cast to and from RASDefaultObject in
        /// m_DefObjType.
        /// </summary>
        [Parameter(ParameterSetName = "Default",
            Mandatory = true, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public CriteriaDefObjType DefObjType
        {
            get { return (CriteriaDefObjType)m_DefObjType; }
            set { m_DefObjType = (RASDefaultObject)value; }
        }
        #endregion

        #region criterion flags
        /// <summary>
        /// Each bit marks a criteria section that an object type lacks or handles differently.
        /// ValidateInputModel tests the bits against what the command is about to change.
        /// </summary>
        [Flags]
        public enum CriteriaFlags
        {
            NoAllowDeny     = 1 << 0,   // This criteria entry hasn't Allow/Deny option
            UseComputers    = 1 << 1,   // This criteria uses "computers" instead of "devices"
            NoWyse          = 1 << 2,   // This criteria has no Wyse elements
            NoThemes        = 1 << 3,   // This criteria has no Themes
            AllowDenyMFA    = 1 << 4,   // This criteria has Allow/Deny AND the AllowedEndpoints and DeniedEndpoints gray out when default is checked,
            AllowDenyPolicy = 1 << 5,   // This criteria has Allow/Deny AND the AllowedEndpoints and DeniedEndpoints DO NOT gray out when default is checked

            /// <summary>
            /// Policies = 32|8|4|2 = 46, MFA = 16|8 = 24, LogonHours = 1. Publishing = 0, so
            /// HasFlag of any nonzero flag is false and none of the section checks reject a
            /// published item.
            /// </summary>
            Policies = AllowDenyPolicy | NoThemes | NoWyse | UseComputers,
            Publishing = 0,

            LogonHours = NoAllowDeny,
            MFA = AllowDenyMFA | NoThemes,
        }
        #endregion



        #region Additional Param
        /// <summary>
        /// A value of 0 means no rule was given; ValidateInputModel requires it for ClientPolicy
        /// and PubItem and forbids it for LogonHours and MFA.
        /// </summary>
        [Parameter(ParameterSetName = "Name",
            Mandatory = false)]
        [Parameter(ParameterSetName = "Id",
            Mandatory = false)]
        [Parameter(ParameterSetName = "InputObject",
            Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint RuleId { get; set; } = 0;
        #endregion

        #region prop flags
        // Indicate whether current input model have the value
        // in form of meaningful object (not delegated to underlying raw data)
        protected bool m_ThemesHasValue { get; set; }
        protected bool m_DevicesHasValue { get; set; }
        protected bool m_AccessHasValue { get; set; }

        // Platform Client (formerly "Wyse client")
        protected bool m_ClientWyseHasValue { get; set; }

        #endregion

        #region Validation

        /// <summary>
        /// Used when the caller's parameters do not settle a set.
        /// </summary>
        public override string DefaultParameterSetName()
        {
            return "Id";
        }

        /// <summary>
        /// In the Default set ObjType is not bound, so the type is taken from DefObjType. Only MFA
        /// maps across; any other value keeps ObjType. For example, if ObjType is MFA and Themes
        /// were supplied, the flags are 24, which include NoThemes (8), so the call throws.
        /// </summary>
        public override bool ValidateInputModel()
        {
            CriteriaObjType UseObjType = ObjType;
            CriteriaFlags ObjFlags;

            // set UseObjType of MFA in case of getting default site criteria
            if (BoundParameters.Contains("DefObjType"))
            {
                switch (this.DefObjType)
                {
                    case CriteriaDefObjType.MFA:
                        UseObjType = CriteriaObjType.MFA;
                        break;
                }
            }

            // Flags of current Criteria Object type
            ObjFlags = GetCriteriaObjFlags(UseObjType);

            // The Themes check is the only one here whose flag, NoThemes, is in both Policies and
            // MFA; either of those object types fails it.
            if (m_ThemesHasValue && ObjFlags.HasFlag(CriteriaFlags.NoThemes))
                throw new RASOperationExceptionWithParams(
                    ErrorCode.AdminEngine_InvalidType,
                    ResourceName.IDS_CRITERIA_IS_NOT_SUPPORTED_BY,
                    "Themes", UseObjType);

            // Devices are refused where the type uses computers instead; of the four types, only
            // Policies carries UseComputers.
            if (m_DevicesHasValue && ObjFlags.HasFlag(CriteriaFlags.UseComputers))
                throw new RASOperationExceptionWithParams(
                    ErrorCode.AdminEngine_InvalidType,
                    ResourceName.IDS_CRITERIA_IS_NOT_SUPPORTED_BY,
                    "Devices", UseObjType);

            if (m_AccessHasValue && ObjFlags.HasFlag(CriteriaFlags.NoAllowDeny))
                throw new RASOperationExceptionWithParams(
                    ErrorCode.AdminEngine_InvalidType,
                    ResourceName.IDS_PROPERTY_IS_NOT_SUPPORTED_BY,
                    "Access", UseObjType);

            // This check reports the "OS" label under InvalidArgument, while the checks above use
            // InvalidType.
            if (m_ClientWyseHasValue && ObjFlags.HasFlag(CriteriaFlags.NoWyse))
                throw new RASOperationExceptionWithParams(
                    ErrorCode.AdminEngine_InvalidArgument,
                    ResourceName.IDS_PROPERTY_IS_NOT_SUPPORTED_BY,
                    "OS", UseObjType);

            // A published item can't be selected through the Name set; the comparison ignores case
            // under the current culture.
            if (UseObjType == CriteriaObjType.PubItem &&
                this.ParameterSetName.Equals("Name", StringComparison.CurrentCultureIgnoreCase))
                throw new RASOperationException(
                    ErrorCode.AdminEngine_InvalidArgument,
                    ResourceName.IDS_INVALID_PUBITEM_BY_NAME);

            // Assignment-based types store their criteria per rule, so a rule id is required to
            // reach them.
            if (this.RuleId == 0 &&
                (UseObjType == CriteriaObjType.ClientPolicy || UseObjType == CriteriaObjType.PubItem))
                throw new RASOperationException(
                    ErrorCode.AdminEngine_InvalidArgument,
                    ResourceName.IDS_MODIFY_CRITERIA_WITHOUT_RULE_ID);

            // LogonHours and MFA keep their criteria directly on the object, so a rule id has no
            // meaning for them.
            if (this.RuleId != 0 &&
                (UseObjType == CriteriaObjType.LogonHours || UseObjType == CriteriaObjType.MFA))
                throw new RASOperationException(
                    ErrorCode.AdminEngine_InvalidArgument,
                    ResourceName.IDS_MODIFY_CRITERIA_WITH_RULE_ID);

            return true;
        }

        /// <summary>
        /// Maps the four supported types to their flag masks; any other type throws InvalidType.
        /// </summary>
        private CriteriaFlags GetCriteriaObjFlags(CriteriaObjType ObjType)
        {
            switch (ObjType)
            {
                case CriteriaObjType.ClientPolicy:
                    return CriteriaFlags.Policies;

                case CriteriaObjType.PubItem:
                    return CriteriaFlags.Publishing;

                case CriteriaObjType.MFA:
                    return CriteriaFlags.MFA;

                case CriteriaObjType.LogonHours:
                    return CriteriaFlags.LogonHours;

                default:
                    throw new RASOperationException(
                        ErrorCode.AdminEngine_InvalidType,
                        ResourceName.IDS_INVALID_PREDEFINED_OBJ_TYPE);

            }
        }
        #endregion

    }
}
