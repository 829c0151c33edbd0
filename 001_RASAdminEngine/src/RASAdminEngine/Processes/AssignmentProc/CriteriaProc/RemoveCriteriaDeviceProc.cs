/*
 * Defines the Remove CriteriaDevice command, which deletes one named device entry from an object's
 * criteria. The model builds an entry from ClientDeviceName, requires it to be present, and
 * removes it. Its validation marks devices as supplied, so the shared set checks reject client
 * policies. BaseSetCriteriaProc then finds and saves the target object.
 */
#nullable enable annotations
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.Assignment.Criteria;
using RASAdminEngine.Core.OutputModels.Assignment.Criteria.Types.Entry;
using System;
using System.Collections.Generic;
using System.Management.Automation;

namespace RASAdminEngine.Processes.AssignmentProc.CriteriaProc
{
    public class RemoveCriteriaDeviceProcModel : BaseSetCriteriaProcModel
    {
        /// <summary>
        /// No ParameterSetName is given, so the name is mandatory in every parameter set.
        /// </summary>
        [Parameter(
            Mandatory = true)]
        [ValidateLength]

        public string ClientDeviceName { get; set; }

        /// <summary>
        /// Returns false only on null criteria. Both Contains and Remove compare a freshly built
        /// entry with the stored ones, so the result depends on how ClientDeviceCriteriaEntry
        /// defines equality.
        /// </summary>
        public override bool UpdateObject(BaseCriteria model)
        {
            if (model == null)
                return false;

            ClientDeviceCriteriaEntry entry = new ClientDeviceCriteriaEntry(this.ClientDeviceName);

            // Removing a name that isn't in the list is an error (ObjectNotFound) rather than a
            // silent no-op.
            if (!model.m_Devices.Members.Contains(entry))
                throw new RASOperationException(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_ENTRY_NOT_IN_LIST);

            model.m_Devices.Members.Remove(entry);

            return true;

        }

        public override bool ValidateInputModel()
        {
            // Set before the base check runs, so a ClientPolicy target fails its UseComputers
            // test.
            m_DevicesHasValue = true;
            return base.ValidateInputModel();
        }
    }

    [SignalRCommand("Remove", "CriteriaDevice",
        typeof(RemoveCriteriaDeviceProc),
        typeof(RemoveCriteriaDeviceProcModel),
        APIVersion.v5)]
    public class RemoveCriteriaDeviceProc : BaseSetCriteriaProc<RemoveCriteriaDeviceProcModel>
    {
        #region constructor
        /// <summary>
        /// The constructor takes the concrete Context, which it passes to the base IContext
        /// constructor.
        /// </summary>
        public RemoveCriteriaDeviceProc(Context context) : base(context) { }
        #endregion
    }
}
