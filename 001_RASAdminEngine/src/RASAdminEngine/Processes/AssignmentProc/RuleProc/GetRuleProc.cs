/*
 * Reads the rules of a published item's filter or of a client policy and returns either the whole
 * list or a single rule. The model selects the owner by Name or Id, plus ObjType. As in the set
 * model, a PubItem cannot be selected by Name. BeginProcess picks the source by ObjType, converts
 * the typed rules to a List of BaseRule, and then filters by RuleId when one is given.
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
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;

namespace RASAdminEngine.Processes.AssignmentProc.RuleProc
{
    public class GetRuleProcModel  : SubListObjProcModel<BaseRule>
    {
        [Parameter(ParameterSetName = "Name", Mandatory = true, Position = 0)]
        [ValidateLength()]
        public string Name { get => m_Name; set => m_Name = value; }
        
        [Parameter(Mandatory = false, Position = 1)]
        [ValidateRange()]
        public uint SiteId { get => m_SiteId; set => m_SiteId = value; }

        [Parameter(ParameterSetName = "Id", Mandatory = true, Position = 0)]
        [ValidateRange()]
        public uint Id { get => m_Id; set => m_Id = value; }

        [Parameter(Mandatory = false)]
        [ValidateRange()]
        public uint RuleId { get; set; } = 0;

        [Parameter(ParameterSetName = "Name", Mandatory = true)]
        [Parameter(ParameterSetName = "Id", Mandatory = true)]
        public RuleObjType ObjType { get => (RuleObjType)m_ObjType; set => m_ObjType = (RASObject)value; }

        public override string DefaultParameterSetName() { return "Id"; }
        public override bool ValidateInputModel()
        {
            if (ObjType == RuleObjType.PubItem
                && ParameterSetName.Equals("Name", System.StringComparison.CurrentCultureIgnoreCase))
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_INVALID_PUBITEM_BY_NAME);

            return true;
        }
    }

    [SignalRCommand("Get", "Rule", typeof(GetRuleProc), typeof(GetRuleProcModel), Core.Interfaces.APIVersion.v5)]
    public class GetRuleProc : GetSubListObjProc<GetRuleProcModel, BaseRule>
    {
        protected PubProcessHelper ProcessHelper { get; private set; }
        public GetRuleProc(IContext context) : base(context)
        {
             ProcessHelper = new PubProcessHelper(CurrentSession);
        }

        private List<BaseRule> GetRulesFromClientRules() {

            // Uses the Name or Id selector. The null-conditional operator makes a missing owner
            // give a null list rather than an exception here.
            var clientRules =  (ClientRules)GetRASBaseObjByNameOrID();
            
            // ConvertAll upcasts each typed rule to BaseRule, so both owner types return the same
            // list type.
            return clientRules?.Assignment.Rules.ConvertAll((x) => (BaseRule)x); 
        }

        private List<BaseRule> GetRulesFromPubItem()
        {
            // The published item is looked up by Id and SiteId only, because selecting it by Name
            // is rejected during validation.
            var pubItem = ProcessHelper.GetPubObjByID(InputModel.Id, Core.RASPubObject.Any, InputModel.SiteId, InputModel.APLock, false);

            return pubItem?.Filter.Rules.ConvertAll((x) => (BaseRule)x);
        }

        protected override object BeginProcess()
        {
            List<BaseRule> rules= null;


            switch (InputModel.ObjType)
            {
                case RuleObjType.PubItem:
                    rules = GetRulesFromPubItem();
                    break;
                case RuleObjType.ClientPolicy:
                    rules = GetRulesFromClientRules();
                    break;
               default:
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_SERVER_OBJ_TYPE);
                 
            }

            // With RuleId 0 the list is returned as built, which may be null when the owner was
            // not found.
            if (InputModel.RuleId == 0) return rules;

            // Returns the first rule with a matching Id; for example, RuleId 3 over rules with Ids
            // 1, 3 and 5 returns the second one. No match raises ObjectNotFound.
            var rule= rules.Where(Rule => Rule.Id == InputModel.RuleId).FirstOrDefault();
            if (rule == null) throw new RASOperationException(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_OBJECT_NOT_FOUND);
            return rule;
        }
    }
}
