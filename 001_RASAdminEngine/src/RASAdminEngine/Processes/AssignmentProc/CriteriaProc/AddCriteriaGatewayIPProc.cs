/*
 * Adds gateway entries to a criteria object's gateway list, either from one IP string or from
 * every address of an existing gateway. When IP is non-empty it takes precedence and a duplicate
 * throws. Otherwise the gateway is fetched by GatewayId through ListsProcessHelper on the parent
 * process's session, and its addresses are merged in without duplicates. The proc class registers
 * the model as the "Add CriteriaGatewayIP" command.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.Assignment.Criteria;
using RASAdminEngine.Core.OutputModels.Assignment.Criteria.Types.Entry;
using RASAdminEngine.Core.Process;
using System;
using System.Management.Automation;

namespace RASAdminEngine.Processes.AssignmentProc.CriteriaProc
{
    public class AddCriteriaGatewayIPProcModel : BaseSetCriteriaProcModel
    {
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string IP { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange]
        public uint? GatewayId { get; set; }

        public override bool UpdateObject(BaseCriteria model)
        {
            if (model == null)
            {
                return false;
            }

            // IP wins whenever it is non-empty; GatewayId is read only when IP is null or empty,
            // and this branch relies on GatewayId having a value.
            if (!String.IsNullOrEmpty(IP))
            {
                GatewayCriteriaEntry newGatewayEntry = new GatewayCriteriaEntry(IP);

                if (model.Gateways.Members.Contains(newGatewayEntry))
                {
                    throw new RASOperationException(ErrorCode.AdminEngine_ResourceExists, ResourceName.IDS_NOT_ALLOWED_TO_ADD_DUPLICATES);
                }

                model.Gateways.Members.Add(newGatewayEntry);
            }
            else
            {
                ListsProcessHelper listProc = new ListsProcessHelper(ParentProcess.GetSession());
                var ipList = (Gateway)listProc.GetListObjByID(RASObject.Gateway, GatewayId.Value, false, false, 0, false);

                foreach (string ip in ipList.IPs.Split(','))
                {
                    GatewayCriteriaEntry newGatewayEntry = new GatewayCriteriaEntry(ip);

                    if (!model.Gateways.Members.Contains(newGatewayEntry))
                    {
                        model.Gateways.Members.Add(newGatewayEntry);
                    }
                }
            }

            return true;
        }
    }

    [SignalRCommand("Add", "CriteriaGatewayIP", typeof(AddCriteriaGatewayIPProc), typeof(AddCriteriaGatewayIPProcModel), APIVersion.v5)]
    public class AddCriteriaGatewayIPProc : BaseSetCriteriaProc<AddCriteriaGatewayIPProcModel>
    {
        public AddCriteriaGatewayIPProc(Context context) : base(context)
        {
        }
    }
}
