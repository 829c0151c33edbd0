/*
 * Adds a single client device name to a criteria object's device list, and rejects an entry that
 * is already present. The model builds the new entry in UpdateObject and raises the device-list
 * flag in ValidateInputModel before base validation runs. The proc class ties the model to the
 * shared set-criteria processing and registers it as the "Add CriteriaDevice" command.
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
    public class AddCriteriaDeviceProcModel : BaseSetCriteriaProcModel
    {
        [Parameter(Mandatory = true)]
        [ValidateLength]
        public string ClientDeviceName { get; set; }

        /// <summary>
        /// A null model returns false and leaves everything unchanged; otherwise the device list
        /// gains exactly one entry built from ClientDeviceName.
        /// </summary>
        public override bool UpdateObject(BaseCriteria model)
        {
            if (model == null)
            {
                return false;
            }

            ClientDeviceCriteriaEntry newClientDeviceEntry = new ClientDeviceCriteriaEntry(ClientDeviceName);

            // Duplicates are detected with the entry type's own equality, and a match throws
            // ResourceExists rather than being ignored.
            if (model.m_Devices.Members.Contains(newClientDeviceEntry))
            {
                throw new RASOperationException(ErrorCode.AdminEngine_ResourceExists, ResourceName.IDS_NOT_ALLOWED_TO_ADD_DUPLICATES);
            }

            model.m_Devices.Members.Add(newClientDeviceEntry);

            return true;
        }

        public override bool ValidateInputModel()
        {
            //Ask the Flag be set to true, so that the UpdateObject is called
            m_DevicesHasValue = true;

            return base.ValidateInputModel();
        }
    }

    [SignalRCommand("Add", "CriteriaDevice", typeof(AddCriteriaDeviceProc), typeof(AddCriteriaDeviceProcModel), APIVersion.v5)]
    public class AddCriteriaDeviceProc : BaseSetCriteriaProc<AddCriteriaDeviceProcModel>
    {
        public AddCriteriaDeviceProc(Context context) : base(context)
        {
        }
    }
}
