/*
 * Adds a single target to an existing schedule, mirroring the remove model. A non-zero TargetID is
 * appended to TargetIDs; otherwise a non-zero PoolId builds a native host for TargetNativeHosts. A
 * target that is already present raises an already-exists error, so neither list gains duplicates
 * through this path. AddScheduleTargetProc registers the "Add ScheduleTarget" command for API v5
 * and, like the remove command, takes its processing from BaseSetScheduleTargetProc.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.Schedule;
using RASAdminEngine.Processes.ScheduleTargetProc;
using System.Management.Automation;


namespace RASAdminEngine.Processes.ScheduleProc.ScheduleTargetProc
{
    using static RASAdminEngine.Core.OutputModels.Schedule.Schedule;

    public class AddScheduleTargetProcModel : BaseSetScheduleTargetProcModel
    {
        public override string DefaultParameterSetName() => "Id-TargetID";

        public override bool UpdateObject(Schedule model)
        {
            if (!base.UpdateObject(model))
                return false;

            if (TargetID != 0)
            {
                if (model.TargetIDs.Exists(x => x == TargetID))
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_SCHEDULETARGET_SCHEDULE_TASK_ALREADY_EXISTS);
                model.TargetIDs.Add(TargetID);
            }
            else if(PoolId != 0)
            {
                // Nulls are replaced by empty strings so the duplicate check and the stored host
                // use the same form. For example, a host given without HostAzureID is stored with
                // HostAzureID set to an empty string.
                TargetNativeHost targetNativeHost = new TargetNativeHost()
                {
                    PoolId = PoolId,
                    GUID = GUID ?? "",
                    GuestName = GuestName ?? "",
                    HostAzureID = HostAzureID ?? "",
                };

                if (model.TargetNativeHosts.Contains(targetNativeHost))
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_SCHEDULETARGET_SCHEDULE_TASK_ALREADY_EXISTS);
                model.TargetNativeHosts.Add(targetNativeHost);
            }

            return true;
        }
    }
    /// <summary>
    /// Same behavior, but defaults to the native-host parameter set.
    /// </summary>
    public class AddScheduleTargetHostProcModel : AddScheduleTargetProcModel
    {
        public override string DefaultParameterSetName() => "Id-TargetNativeHost";
    }

    [RASAdminEngine.Core.Attributes.SignalRCommand(Verbs.Add, Nouns.ScheduleTarget, typeof(AddScheduleTargetProc), typeof(AddScheduleTargetProcModel), APIVersion.v5)]
    public class AddScheduleTargetProc : BaseSetScheduleTargetProc<AddScheduleTargetProcModel>
    {
        public AddScheduleTargetProc(Context context) : base(context)
        { }
    }
}
