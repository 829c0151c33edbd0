/*
 * Applies a criteria edit from the input model to one of four kinds of server object: a published
 * item, a LogonHours or MFA list object, a client policy, or the MFA default site settings.
 * BeginProcess picks the route. Published items are fetched, edited through the rule chosen by
 * RuleId, and saved under the model's lock flag. The other objects go through the base list or
 * generic update, which call back into the UpdateRAS overrides. Every route ends in the model's
 * UpdateObject, which does the actual change to the BaseCriteria.
 */
#nullable enable annotations
using RASAdminEngine.Core;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.Assignment.Criteria;
using RASAdminEngine.Core.OutputModels.Assignment;
using RASAdminEngine.Core.OutputModels.Assignment.Rule;
using RASAdminEngine.Core.OutputModels.MFA;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Processes.SubListObjProc;
using System;
using RASAdminEngine.Core.OutputModels.Assignment.Criteria.Types.Entry;

namespace RASAdminEngine.Processes.AssignmentProc.CriteriaProc
{
    /// <summary>
    /// T supplies both the parameters and the criteria edit, so a derived command only needs its
    /// own model type and a constructor.
    /// </summary>
    public class BaseSetCriteriaProc<T> : SetSubListObjProc<T, BaseCriteria>
        where T : BaseSetCriteriaProcModel
    {
        #region members
        protected PubProcessHelper pubProcessHelper { get; private set; }
        #endregion

        #region constructor
        public BaseSetCriteriaProc(IContext context) : base(context)
        {
            // Built once per process from the current session and used only by the published item
            // route.
            this.pubProcessHelper = new PubProcessHelper(this.CurrentSession);
        }
        #endregion

        #region Update object
        /// <summary>
        /// Finds the rule whose id is InputModel.RuleId and hands its m_Criteria to the model.
        /// ValidateInputModel rejects RuleId 0 for ClientPolicy and PubItem, which are the two
        /// callers here, so a concrete rule id reaches this lookup.
        /// </summary>
        protected virtual void UpdateObject<TNew>(Assignment<TNew> assignment) where TNew : BaseRule, new()
        {
            if (assignment == null)
                throw new RASOperationException(
                    ErrorCode.AdminEngine_InvalidData,
                    ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            // Update criteria of BaseRule
            BaseRule rule = (BaseRule)assignment.GetRule(this.InputModel.RuleId);

            // The edit works on the rule's criteria object in place; the caller then saves the
            // object that owns the assignment.
            this.InputModel.UpdateObject(rule.m_Criteria);
        }

        private void UpdatePubItem()
        {
            // Declared outside the try so the catch blocks can pass whatever was fetched to
            // UnlockObj; it is still null if the fetch threw or found nothing.
            PubItem? pubItem = null;
            try
            {
                // The lookup accepts any published object type (RASPubObject.Any) for the given id
                // and site.
                pubItem = this.pubProcessHelper.GetPubObjByID(
                    InputModel.Id, RASPubObject.Any,
                    InputModel.SiteId, true, true);
                if (pubItem == null)
                    throw new RASOperationException(
                        ErrorCode.AdminEngine_ObjectNotFound,
                        ResourceName.IDS_OBJECT_NOT_FOUND);

                // A published item's rule set lives in its Filter assignment, so the rule-based
                // update is used rather than a direct criteria edit.
                UpdateObject(pubItem.Filter);

                // Saving passes on the caller's APLock choice.
                this.pubProcessHelper.SetPubObj(pubItem, this.InputModel.APLock);
            }
            catch (RASException)
            {
                // On any failure the item is handed back to UnlockObj before the exception is
                // rethrown unchanged.
                this.listsProcessHelper.UnlockObj(pubItem);
                throw;
            }
            catch (Exception)
            {
                this.listsProcessHelper.UnlockObj(pubItem);
                throw;
            }
        }

        #endregion

        #region override
        protected override void UpdateRASBaseObj(RASListObj rasBaseObj)
        {
            if (rasBaseObj == null)
                throw new RASOperationException(
                    ErrorCode.AdminEngine_InvalidData,
                    ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            // The object's runtime type must match ObjType, because each case does a hard cast.
            // For example, ObjType MFA with a LogonHours object throws InvalidCastException.
            // PubItem never arrives here, because BeginProcess sends it to UpdatePubItem.
            switch (this.InputModel.ObjType)
            {
                case CriteriaObjType.LogonHours:
                    {
                        LogonHours obj = (LogonHours)rasBaseObj;
                        this.InputModel.UpdateObject(obj.Criteria);
                        break;
                    }
                case CriteriaObjType.MFA:
                    {
                        MFA obj = (MFA)rasBaseObj;
                        this.InputModel.UpdateObject(obj.Criteria);
                        break;
                    }
                case CriteriaObjType.ClientPolicy:
                    {
                        ClientRules obj = (ClientRules)rasBaseObj;

                        UpdateObject(obj.Assignment);
                        // The client policy's Version is raised after its rule criteria change.
                        obj.Version++;
                        break;
                    }
                default:
                    throw new RASOperationException(
                        ErrorCode.AdminEngine_InvalidArgument,
                        ResourceName.IDS_BAD_SERVER_OBJ_TYPE);
            }
        }

        protected override void UpdateRASBaseGenericDefaultObj(RASBaseGenericDefaultObj defaultObj)
        {
            if (defaultObj == null)
                throw new RASOperationException(
                    ErrorCode.AdminEngine_InvalidData,
                    ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            // MFA is the only default object whose criteria can be edited; every other default
            // type is rejected.
            switch (this.InputModel.m_DefObjType)
            {
                case Core.RASDefaultObject.MFA:
                    this.InputModel.UpdateObject(((MFADefaultSiteSettings)defaultObj).Criteria);
                    break;

                default:
                    throw new RASOperationException(
                        ErrorCode.AdminEngine_InvalidArgument,
                        ResourceName.IDS_BAD_SERVER_OBJ_TYPE);
            }
        }

        #endregion

        #region set pub


        protected override void PreProcess()
        {
            // ObjType can be bound directly only in the Name and Id sets, so for InputObject the
            // object data is pulled here, keyed by CriteriaObjType.
            ExtractDataFromInputObject<CriteriaObjType>();
        }

        protected override object? BeginProcess()
        {
            // Published items skip the parameter-set dispatch because they are loaded by id
            // through PubProcessHelper.
            if (InputModel.ObjType == CriteriaObjType.PubItem)
            {
                UpdatePubItem();
            }
            else
            {
                // Name, Id and InputObject select a list object; Default selects the site default
                // object.
                switch (InputModel.ParameterSetName)
                {
                    case "Name":
                    case "Id":
                    case "InputObject":
                        UpdateRASBaseListObj();
                        break;

                    case "Default":
                        UpdateRASGenericObj();
                        break;

                    default:
                        throw new RASOperationException(
                            ErrorCode.AdminEngine_InvalidArgument,
                            ResourceName.IDS_BAD_PARAMETER_SET_NAME);
                }
            }
            // Set commands produce no output object.
            return null;
        }
        #endregion
    }
}
