/*
 * Removes a single target from an existing schedule. A non-zero TargetID is taken out of
 * TargetIDs; otherwise a non-zero PoolId identifies a native host to take out of
 * TargetNativeHosts. A target that is not present raises a does-not-exist error. When both
 * identifiers are 0, the schedule is left unchanged and success is reported.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.Schedule;
using RASAdminEngine.Processes.ScheduleTargetProc;
using System.Collections.Generic;
using System.Management.Automation;

namespace RASAdminEngine.Processes.ScheduleProc.ScheduleTargetProc
{
    using static RASAdminEngine.Core.OutputModels.Schedule.Schedule;

    public class RemoveScheduleTargetProcModel : BaseSetScheduleTargetProcModel
    {
        public override bool UpdateObject(Schedule model)
        {
            if (!base.UpdateObject(model))
                return false;

            if (TargetID != 0)
            {
                if (model.TargetIDs.Exists(x => x == TargetID))
                    model.TargetIDs.Remove(TargetID);
                else
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_SCHEDULETARGET_SCHEDULE_TASK_DOES_NOT_EXIST);
            }
            else if(PoolId != 0)
            {
                // Null strings become empty strings before the lookup, so the host is compared
                // with empty rather than null text fields. Contains and Remove then match
                // according to TargetNativeHost's equality.
                TargetNativeHost targetNativeHost = new TargetNativeHost()
                {
                    PoolId = PoolId,
                    GUID = GUID ?? "",
                    GuestName = GuestName ?? "",
                    HostAzureID = HostAzureID ?? ""
                };

                if (!model.TargetNativeHosts.Contains(targetNativeHost))
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_SCHEDULETARGET_SCHEDULE_TASK_DOES_NOT_EXIST);
                model.TargetNativeHosts.Remove(targetNativeHost);
            }
            return true;
        }
        public override string DefaultParameterSetName()
        {
            return "Id-TargetID";
        }
    }
    /// <summary>
    /// Differs only in defaulting to the native-host parameter set.
    /// </summary>
    public class RemoveScheduleTargetHostProcModel : RemoveScheduleTargetProcModel
    {
        public override string DefaultParameterSetName()
        {
            return "Id-TargetNativeHost";
        }
    }
}
