/*
 * Registers an Add cmdlet for CmdInfo.Schedule.TargetSingularNoun, which runs
 * AddScheduleTargetProc with AddScheduleTargetProcModel through the inherited RASCmdlet logic.
 */
using RASAdminEngine.Core.OutputModels.Schedule;
using RASAdminEngine.Processes.ScheduleProc.ScheduleTargetProc;
using RASAdmin.Helpers;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    /// <summary>
    /// IDTargetIDParameter.Body is the default parameter set. The declared output is the whole
    /// Schedule, not a single target.
    /// </summary>
    [Cmdlet(
        VerbsCommon.Add,
        RASStorage.CmdletPrefix + CmdInfo.Schedule.TargetSingularNoun,
        DefaultParameterSetName = IDTargetIDParameter.Body,
        HelpUri = RASStorage.HelpUriPath + @"#New-RASScheduleTarget")]
    [OutputType(typeof(Schedule))]
    public class AddScheduleTargetCommand : RASCmdlet<AddScheduleTargetProcModel, AddScheduleTargetProc>
    {

    }
}
