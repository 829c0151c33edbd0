/*
 * Defines the Remove CriteriaGatewayIP command, which deletes one gateway entry, given by IP, from
 * an object's criteria. It sets no HasValue flag, so only the shared object type and rule id
 * checks apply. BaseSetCriteriaProc finds the target and saves the result after UpdateObject edits
 * it.
 */
#nullable enable annotations
using System;
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.Assignment.Criteria;
using RASAdminEngine.Core.OutputModels.Assignment.Criteria.Types.Entry;

namespace RASAdminEngine.Processes.AssignmentProc.CriteriaProc
{
    public class RemoveCriteriaGatewayIPProcModel : BaseSetCriteriaProcModel
    {
        /// <summary>
        /// An existing criteria gateway IP
        /// </summary>
        [Parameter(
            Mandatory = true)]
        [ValidateLength]
        public string IP { get; set; }

        /// <summary>
        /// Null criteria returns false. Otherwise a GatewayCriteriaEntry built from IP must equal
        /// an existing member, or ObjectNotFound is thrown, and that member is then removed.
        /// Matching depends on the entry type's equality.
        /// </summary>
        public override bool UpdateObject(BaseCriteria model)
        {
            if (model == null)
                return false;

            GatewayCriteriaEntry entry = new GatewayCriteriaEntry(this.IP);

            if (!model.Gateways.Members.Contains(entry))
                throw new RASOperationException(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_ENTRY_NOT_IN_LIST);

            // Only one Remove call is made, so if duplicates were equal, just one of them would be
            // removed.
            model.Gateways.Members.Remove(entry);

            return true;
        }
    }

    [SignalRCommand("Remove", "CriteriaGatewayIP",
        typeof(RemoveCriteriaGatewayIPProc),
        typeof(RemoveCriteriaGatewayIPProcModel),
        APIVersion.v5)]
    public class RemoveCriteriaGatewayIPProc : BaseSetCriteriaProc<RemoveCriteriaGatewayIPProcModel>
    {
        #region constructor
        /// <summary>
        /// Accepts the concrete Context and passes it to the shared set base.
        /// </summary>
        public RemoveCriteriaGatewayIPProc(Context context) : base(context)
        { }
        #endregion
    }
}
