using RASAdmin.Helpers;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.DayPlanProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    /// <summary>
    /// <para type="synopsis">Gets the week day plan details.</para>
    /// <para type="description">Gets the week day plan details.</para>
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "RASDayPlan", DefaultParameterSetName = "Id", HelpUri = ElratixDocsInfo.CmdletHelpDocsLink + "#Get-RASDayPlan")]
    [OutputType(typeof(PermittedHourPlan))]
    public class GetDayPlanCommand : RASCmdlet<GetDayPlanProcModel, GetDayPlanProc>
    {
    }
}
