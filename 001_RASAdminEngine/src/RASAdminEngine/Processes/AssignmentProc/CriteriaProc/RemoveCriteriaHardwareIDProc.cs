/*
 * Defines the Remove CriteriaHardwareID command, which deletes one hardware id entry from an
 * object's criteria. The model needs the id to be present and removes it. Without a
 * ValidateInputModel override, only the shared object type and rule id rules apply.
 * BaseSetCriteriaProc resolves the object and saves it.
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
    public class RemoveCriteriaHardwareIDProcModel : BaseSetCriteriaProcModel
    {
        /// <summary>
        /// Without a ParameterSetName, HardwareID is mandatory in every set.
        /// </summary>
        [Parameter(
            Mandatory = true)]
        [ValidateLength]

        public string HardwareID { get; set; }

        /// <summary>
        /// Null criteria returns false. An id that isn't listed throws ObjectNotFound before any
        /// change, so the list is modified only when the entry is found. Matching uses
        /// HardwareIDCriteriaEntry equality.
        /// </summary>
        public override bool UpdateObject(BaseCriteria model)
        {
            if (model == null)
                return false;

            HardwareIDCriteriaEntry entry = new HardwareIDCriteriaEntry(this.HardwareID);

            if (!model.HardwareIDs.Members.Contains(entry))
                throw new RASOperationException(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_ENTRY_NOT_IN_LIST);

            model.HardwareIDs.Members.Remove(entry);

            return true;

        }
    }

    [SignalRCommand("Remove", "CriteriaHardwareID",
        typeof(RemoveCriteriaHardwareIDProc),
        typeof(RemoveCriteriaHardwareIDProcModel),
        APIVersion.v5)]
    public class RemoveCriteriaHardwareIDProc : BaseSetCriteriaProc<RemoveCriteriaHardwareIDProcModel>
    {
        #region constructor
        /// <summary>
        /// Takes the concrete Context; all processing is inherited from BaseSetCriteriaProc.
        /// </summary>
        public RemoveCriteriaHardwareIDProc(Context context) : base(context) { }
        #endregion
    }
}
