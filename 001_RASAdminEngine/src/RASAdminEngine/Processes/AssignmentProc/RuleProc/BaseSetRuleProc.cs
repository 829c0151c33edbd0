/*
 * Provides the shared input model and process behind the Add, Set and Remove rule commands. The
 * model selects the rule owner in one of three ways: by Name, by Id (optionally with SiteId), or
 * by InputObject, together with ObjType. In BeginProcess, PubItem owners go to UpdatePubItem,
 * which loads the published item, hands its Filter to the derived UpdateObject and saves it. Other
 * owners go through the base list-object update paths, where UpdateRASBaseObj casts the object to
 * ClientRules and hands its Assignment to the same derived hook. Derived commands only override
 * the generic UpdateObject and receive the assignment to edit.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.Assignment;
using RASAdminEngine.Core.OutputModels.Assignment.Rule;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Processes.SubListObjProc;
using System;
using System.Management.Automation;

namespace RASAdminEngine.Processes.AssignmentProc.RuleProc
{
    public class BaseSetRuleProcModel : SubListObjProcModel<BaseRule>
    {
        [Parameter(ParameterSetName = "Name", Mandatory = true, Position = 0)]
        [ValidateLength()]
        [RASOptions(ObjectSelector = true)]
        public string Name { get => m_Name; set => m_Name = value; }

        [Parameter(Mandatory = false, Position = 1)]
        [ValidateRange()]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get => m_SiteId; set => m_SiteId = value; }

        [Parameter(ParameterSetName = "Id", Mandatory = true, Position = 0)]
        [ValidateRange()]
        [RASOptions(ObjectSelector = true)]
        public uint Id { get => m_Id; set => m_Id = value; }

        [Parameter(ParameterSetName = "InputObject", Mandatory = true, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public RASListObj InputObject { get => m_InputObject; set => m_InputObject = value; }

        /// <summary>
        /// The value is kept in the base field m_ObjType as a RASObject and cast back on read. It
        /// is mandatory in the Name and Id sets only, so with InputObject it must come from
        /// PreProcess.
        /// </summary>
        [Parameter(ParameterSetName = "Name", Mandatory = true)]
        [Parameter(ParameterSetName = "Id", Mandatory = true)]
        [RASOptions(ObjectSelector = true)]
        public RuleObjType ObjType { get => (RuleObjType)m_ObjType; set => m_ObjType = (RASObject)value; }

        public override string DefaultParameterSetName() { return "Id"; }
        /// <summary>
        /// A published item can only be addressed by Id. Any casing of "Name" combined with ObjType
        /// PubItem is rejected before processing starts.
        /// </summary>
        public override bool ValidateInputModel()
        {
            if (ObjType == RuleObjType.PubItem
                && ParameterSetName.Equals("Name", StringComparison.CurrentCultureIgnoreCase))
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_INVALID_PUBITEM_BY_NAME);

            return true;
        }
    }

    /// <summary>
    /// T is the concrete input model, which lets derived processes read their own parameters, such
    /// as RuleId, through InputModel.
    /// </summary>
    public class BaseSetRuleProc<T> : SetSubListObjProc<T, BaseRule> where T : BaseSetRuleProcModel
    {
        protected PubProcessHelper pubProcessHelper { get; private set; }

        public BaseSetRuleProc(IContext context) : base(context)
        {
            pubProcessHelper = new PubProcessHelper(CurrentSession);
        }

        /// <summary>
        /// The base version throws, so any command that reaches an owner update without overriding
        /// this hook fails with NotSupportedException.
        /// </summary>
        protected virtual void UpdateObject<TRule>(Assignment<TRule> rules) where TRule:BaseRule,new()
        {
            throw new NotSupportedException();
        }


        /// <summary>
        /// The call order matters: fetch by Id and SiteId, check for null, edit the Filter in
        /// place, then save with the model's APLock value.
        /// </summary>
        void UpdatePubItem()
        {
            Core.OutputModels.PubItem pubItem = null;

            try
            {
                pubItem = pubProcessHelper.GetPubObjByID(InputModel.Id, Core.RASPubObject.Any, InputModel.SiteId, true, true);
                if (pubItem == null) throw new RASOperationException(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_OBJECT_NOT_FOUND);
                this.UpdateObject(pubItem.Filter);
                pubProcessHelper.SetPubObj(pubItem, InputModel.APLock);
            }
            catch (RASException)
            {
                // On any failure the item is unlocked before the exception is rethrown. pubItem is
                // still null here if GetPubObjByID itself threw.
                listsProcessHelper.UnlockObj(pubItem);
                throw;
            }
            catch (Exception)
            {
                listsProcessHelper.UnlockObj(pubItem);
                throw;
            }


        }

        protected override void UpdateRASBaseObj(RASListObj rasBaseObj)
        {
            if (rasBaseObj == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            // Only ClientPolicy is handled here. PubItem never reaches this method because
            // BeginProcess sends it to UpdatePubItem, and every other type raises a bad object
            // type error.
            switch (InputModel.ObjType)
            {
                case RuleObjType.ClientPolicy:
                    var clientRules = (ClientRules)rasBaseObj;
                    this.UpdateObject(clientRules.Assignment);
                    break;
                default:
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_SERVER_OBJ_TYPE);
            }
        }
        protected override void PreProcess()
        {
            // Fills the selector values, ObjType included, from InputObject when that parameter
            // set is used, so that BeginProcess can branch on ObjType.
            this.ExtractDataFromInputObject<RuleObjType>();
        }
        /// <summary>
        /// Returns null, so a successful add, set or remove produces no output object.
        /// </summary>
        protected override object BeginProcess()
        {
            if (InputModel.ObjType == RuleObjType.PubItem)
            {
                UpdatePubItem();
            }
            else
            {
                switch (InputModel.ParameterSetName)
                {
                    case "Name":
                    case "Id":
                    case "InputObject":
                        UpdateRASBaseListObj();
                        break;
                    // "Default" is not one of the model's own parameter sets and is routed to the
                    // generic object update instead.
                    case "Default":
                        UpdateRASGenericObj();
                        break;
                    default:
                        throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_PARAMETER_SET_NAME);
                }
            }
            return null;
        }
    }
}
