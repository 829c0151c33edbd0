/*
 * Registers "Get ScheduleTarget" for API v5. It loads one schedule through BaseGetScheduleProc
 * from the table named by ObjType and returns that schedule's targets instead of the schedule
 * itself. Numeric target IDs take priority over native hosts. A schedule with neither yields a
 * not-found error naming the requested id and object type.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.Schedule;

namespace RASAdminEngine.Processes.ScheduleProc.ScheduleTargetProc
{
    [RASAdminEngine.Core.Attributes.SignalRCommand(Verbs.Get, Nouns.ScheduleTarget, typeof(GetScheduleTargetProc), typeof(GetScheduleTargetProcModel), APIVersion.v5)]
    public class GetScheduleTargetProc : BaseGetScheduleProc<GetScheduleTargetProcModel>
    {
        public GetScheduleTargetProc(Context context) : base(context)
        { }

        protected override void PreProcess()
        {
            m_TableId = (RASObject)InputModel.ObjType;
        }
        protected override object BeginProcess()
        {
            Schedule schedule = (Schedule)base.BeginProcess();
            if (schedule != null)
            {
                // ?.Count > 0 is false for a null list, so a missing list and an empty list are
                // treated alike and fall through to the next check.
                if (schedule.TargetIDs?.Count > 0)
                    return schedule.TargetIDs;
                else if (schedule.TargetNativeHosts?.Count > 0)
                {
                    return schedule.TargetNativeHosts;      
                }
            }
            throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_SCHEDULETARGET_NOT_FOUND,
                                                    InputModel.Id, InputModel.ObjType);
        }
    }

}
