/*
 * Adds one hardware ID entry to a criteria object's hardware-ID list, and throws ResourceExists if
 * an equal entry is already there. The proc class registers the model as the "Add
 * CriteriaHardwareID" command on the shared set-criteria processing.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels.Assignment.Criteria.Types.Entry;
using RASAdminEngine.Core.OutputModels.Assignment.Criteria;
using System.Management.Automation;
using RASAdminEngine.Core.Interfaces;

namespace RASAdminEngine.Processes.AssignmentProc.CriteriaProc
{
    public class AddCriteriaHardwareIDProcModel : BaseSetCriteriaProcModel
    {
        [Parameter(Mandatory = true)]
        [ValidateLength]
        public string HardwareID { get; set; }

        /// <summary>
        /// A null model returns false; otherwise a single entry built from HardwareID is appended
        /// after the duplicate check, which uses the entry type's equality.
        /// </summary>
        public override bool UpdateObject(BaseCriteria model)
        {
            if (model == null)
            {
                return false;
            }

            HardwareIDCriteriaEntry newHardwareIDEntry = new HardwareIDCriteriaEntry(HardwareID);

            if (model.HardwareIDs.Members.Contains(newHardwareIDEntry))
            {
                throw new RASOperationException(ErrorCode.AdminEngine_ResourceExists, ResourceName.IDS_NOT_ALLOWED_TO_ADD_DUPLICATES);
            }

            model.HardwareIDs.Members.Add(newHardwareIDEntry);

            return true;
        }
    }

    [SignalRCommand("Add", "CriteriaHardwareID", typeof(AddCriteriaHardwareIDProc), typeof(AddCriteriaHardwareIDProcModel), APIVersion.v5)]
    public class AddCriteriaHardwareIDProc : BaseSetCriteriaProc<AddCriteriaHardwareIDProcModel>
    {
        public AddCriteriaHardwareIDProc(Context context) : base(context)
        {
        }
    }
}
