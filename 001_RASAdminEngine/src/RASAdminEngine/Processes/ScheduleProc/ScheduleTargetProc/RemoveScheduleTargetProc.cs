/*
 * Registers the "Remove ScheduleTarget" command for API v5. Processing comes from
 * BaseSetScheduleTargetProc, while RemoveScheduleTargetProcModel.UpdateObject takes the target out
 * of the loaded schedule.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.Schedule;
using RASAdminEngine.Processes.ScheduleTargetProc;
using System.Collections.Generic;

namespace RASAdminEngine.Processes.ScheduleProc.ScheduleTargetProc
{
    [RASAdminEngine.Core.Attributes.SignalRCommand(Verbs.Remove, Nouns.ScheduleTarget, typeof(RemoveScheduleTargetProc), typeof(RemoveScheduleTargetProcModel), APIVersion.v5)]
    public class RemoveScheduleTargetProc : BaseSetScheduleTargetProc<RemoveScheduleTargetProcModel>
    {
        public RemoveScheduleTargetProc(Context context) : base(context)
        { }

    }

}
