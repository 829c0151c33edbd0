/*
 * Registers a Get cmdlet for CmdInfo.Schedule.TargetSingularNoun, run by RASCmdlet over
 * GetScheduleTargetProcModel and GetScheduleTargetProc, with NameParameter.Body as the default
 * parameter set.
 */
using RASAdmin.Helpers;
using RASAdminEngine.Core.OutputModels.Schedule;
using RASAdminEngine.Processes.ScheduleProc.ScheduleTargetProc;
using System;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    /// <summary>
    /// Two possible results are declared: a UInt32 array or a TargetNativeHost array. The System
    /// import is what brings UInt32 into scope.
    /// </summary>
    [Cmdlet(
        VerbsCommon.Get,
        RASStorage.CmdletPrefix + CmdInfo.Schedule.TargetSingularNoun,
        DefaultParameterSetName = NameParameter.Body,
        HelpUri = RASStorage.HelpUriPath + @"#Get-RASScheduleTarget")]
    [OutputType(
        typeof(UInt32[]),
        typeof(TargetNativeHost[]))]
    public class GetScheduleTargetCommand : RASCmdlet<GetScheduleTargetProcModel, GetScheduleTargetProc>
    {
    }
}
