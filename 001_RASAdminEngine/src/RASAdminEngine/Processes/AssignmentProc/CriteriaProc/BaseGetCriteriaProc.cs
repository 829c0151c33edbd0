/*
 * Reads the criteria of a logon-hours, MFA, client-policy or published-item object, or of the
 * default MFA site settings. The model offers three parameter sets: Name, Id and Default, with Id
 * as the default. ValidateInputModel enforces which object types need a RuleId. BeginProcess
 * routes published items to PubProcessHelper and every other object to the base lookup by name, ID
 * or default object. The type-specific overrides then cast the fetched object and hand its
 * criteria, or the chosen rule's criteria, to the virtual GetObject.
 */
using System;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.Assignment.Criteria;
using RASAdminEngine.Core.OutputModels.Assignment;
using RASAdminEngine.Core.OutputModels.MFA;
using RASAdminEngine.Core.OutputModels.Assignment.Rule;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Processes.SubListObjProc;
using System.Management.Automation;
using RASAdminEngine.Core.Interfaces;

namespace RASAdminEngine.Processes.AssignmentProc.CriteriaProc
{
    /// <summary>
    /// Each selector property stores into a base field (m_Name, m_SiteId, m_Id, m_ObjType,
    /// m_DefObjType), so the base lookup sees the values without extra copying.
    /// </summary>
    public class BaseGetCriteriaProcModel : SubListObjProcModel<BaseCriteria>
    {
        [Parameter(ParameterSetName = "Name", Mandatory = true, Position = 0)]
        [ValidateLength]
        [RASOptions(ObjectSelector = true)]
        public string Name
        {
            get
            {
                return m_Name;
            }
            set
            {
                m_Name = value;
            }
        }

        [Parameter(ParameterSetName = "Name", Mandatory = false, Position = 1)]
        [Parameter(ParameterSetName = "Default", Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId
        {
            get
            {
                return m_SiteId;
            }
            set
            {
                m_SiteId = value;
            }
        }

        [Parameter(ParameterSetName = "Id", Mandatory = true, Position = 0)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint Id
        {
            get
            {
                return m_Id;
            }
            set
            {
                m_Id = value;
            }
        }

        [Parameter(ParameterSetName = "Name", Mandatory = true)]
        [Parameter(ParameterSetName = "Id", Mandatory = true)]
        [RASOptions(ObjectSelector = true)]
        public CriteriaObjType ObjType
        {
            get
            {
                // The criteria enums are converted to and from RASObject and RASDefaultObject by
                // plain casts, so their underlying values must line up.
                return (CriteriaObjType)m_ObjType;
            }
            set
            {
                m_ObjType = (RASObject)value;
            }
        }

        [Parameter(ParameterSetName = "Default", Mandatory = true)]
        [RASOptions(ObjectSelector = true)]
        public CriteriaDefObjType DefObjType
        {
            get
            {
                return (CriteriaDefObjType)m_DefObjType;
            }
            set
            {
                m_DefObjType = (RASDefaultObject)value;
            }
        }

        /// <summary>
        /// RuleId picks a rule inside an object's assignment, and 0 means no rule.
        /// </summary>
        [Parameter(ParameterSetName = "Name", Mandatory = false)]
        [Parameter(ParameterSetName = "Id", Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint RuleId { get; set; } = 0;

        public override string DefaultParameterSetName()
        {
            return "Id";
        }

        /// <summary>
        /// Once these three checks pass the method returns true; it does not call a base
        /// validation.
        /// </summary>
        public override bool ValidateInputModel()
        {
            // The parameter-set name is compared ignoring case under the current culture;
            // published items can be fetched only by Id.
            if (ObjType == CriteriaObjType.PubItem && ParameterSetName.Equals("Name", StringComparison.CurrentCultureIgnoreCase))
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_INVALID_PUBITEM_BY_NAME);

            // Client policies and published items keep their criteria per rule, so a rule must be
            // named.
            if (RuleId == 0 && (ObjType == CriteriaObjType.ClientPolicy || ObjType == CriteriaObjType.PubItem))
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_RETRIEVE_CRITERIA_WITHOUT_RULE_ID);

            // Logon hours and MFA hold their criteria directly, so a RuleId is rejected rather
            // than ignored.
            if (RuleId != 0 && (ObjType == CriteriaObjType.LogonHours || ObjType == CriteriaObjType.MFA))
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_RETRIEVE_CRITERIA_WITH_RULE_ID);

            return true;
        }
    }

    public class BaseGetCriteriaProc<T> : GetSubListObjProc<T, BaseCriteria> where T : BaseGetCriteriaProcModel
    {
        /// <summary>
        /// The helper is created once, in the constructor, from the proc's current session and used
        /// only for published-item lookups.
        /// </summary>
        protected PubProcessHelper pubProcessHelper { get; private set; }

        public BaseGetCriteriaProc(IContext context) : base(context)
        {
            pubProcessHelper = new PubProcessHelper(this.CurrentSession);
        }

        /// <summary>
        /// Hook that receives every criteria object before it is returned; the base returns it
        /// unchanged, and derived procs can project it.
        /// </summary>
        protected virtual object GetObject(BaseCriteria criteria)
        {
            return criteria;
        }

        /// <summary>
        /// The rule is looked up by InputModel.RuleId through the assignment's GetRule, and that
        /// rule's m_Criteria is what reaches GetObject.
        /// </summary>
        protected virtual object GetCriteriaFromAssignment<TNew>(Assignment<TNew> assignment) where TNew : BaseRule, new()
        {
            if (assignment == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            BaseRule baseRule = (BaseRule)assignment.GetRule(this.InputModel.RuleId);

            return GetObject(baseRule.m_Criteria);
        }

        /// <summary>
        /// Specialization of the GetRASBaseObj. Deals with Publishing Items.
        /// </summary>
        /// <returns>Criteria </returns>
        private object GetPubItem()
        {
            // The item is searched with RASPubObject.Any within SiteId, using the model's APLock
            // value; a null result becomes ObjectNotFound.
            PubItem pubItem = pubProcessHelper.GetPubObjByID(InputModel.Id,
                                RASPubObject.Any, InputModel.SiteId, InputModel.APLock, false);

            if (pubItem == null)
                throw new RASOperationException(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_OBJECT_NOT_FOUND);

            // A published item's Filter holds its rule assignment, so its criteria come from the
            // selected PubItemRule.
            return GetCriteriaFromAssignment<PubItemRule>(pubItem.Filter);
        }

        /// <summary>
        /// Specialization of the GetRASBaseObj. Deals with the following objects:
        /// - LogonHours
        /// - MFA
        /// - ClientPolicies
        /// </summary>
        /// <param name="rasBaseObj"></param>
        /// <returns></returns>
        protected override object GetRASBaseObj(RASListObj rasBaseObj)
        {
            if (rasBaseObj == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            // Each case casts the fetched object to the type matching ObjType; a mismatch between
            // ObjType and the actual object would fail the cast.
            switch (InputModel.ObjType)
            {
                case CriteriaObjType.LogonHours:
                        return GetObject(((RASAdminEngine.Core.OutputModels.LogonHours)rasBaseObj).Criteria);
                case CriteriaObjType.MFA:
                        return GetObject(((RASAdminEngine.Core.OutputModels.MFA.MFA)rasBaseObj).Criteria);
                case CriteriaObjType.ClientPolicy:
                        // Client policies go through their rule assignment, unlike logon hours and
                        // MFA, which expose Criteria directly.
                        return GetCriteriaFromAssignment<ClientPolicyRule>(((ClientRules)rasBaseObj).Assignment);

                default:
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_SERVER_OBJ_TYPE);
            }
        }

        /// <summary>
        /// Specialization of the GetRASBaseObj. Deals with the following Default objects:
        /// - MFA
        /// </summary>
        /// <param name="defaultObj"></param>
        /// <returns></returns>
        protected override object GetRASBaseGenericDefaultObj(RASBaseGenericDefaultObj defaultObj)
        {
            if (defaultObj == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            // This switch reads the raw RASDefaultObject field, and MFA is the only default object
            // with criteria.
            switch (InputModel.m_DefObjType)
            {
                case RASDefaultObject.MFA:
                    return GetObject(((MFADefaultSiteSettings)defaultObj).Criteria);
                default:
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_SERVER_OBJ_TYPE);
            }
        }

        protected override object BeginProcess()
        {
            object result;

            // Published items are handled first, before the parameter set is looked at; validation
            // has already ruled out the Name set for them.
            if (InputModel.ObjType == CriteriaObjType.PubItem)
            {
                result = GetPubItem();
            }
            else
            {
                switch (InputModel.ParameterSetName)
                {
                    case "Name":
                    case "Id":
                        result = GetRASBaseObjByNameOrID();
                        break;

                    // Default fetches the site-level default object, whose criteria are then taken
                    // by GetRASBaseGenericDefaultObj.
                    case "Default":
                        result = GetRASGenericObj();
                        break;

                    default:
                        throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_PARAMETER_SET_NAME);
                }
            }

            return result;
        }
    }
}
