using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Processes.DayPlanProc;

namespace RASAdmin.Commands
{
    /// <summary>
    /// <para type="synopsis">Sets the week timed data.</para>
    /// <para type="description">Sets the week timed data.</para>
    /// </summary>
    [Cmdlet(VerbsCommon.Set, "RASDayPlan", DefaultParameterSetName = "Name", HelpUri = ElratixDocsInfo.CmdletHelpDocsLink + "#Set-RASDayPlan")]
    public class SetDayPlanCommand : RASCmdlet<SetDayPlanProcModel, SetDayPlanProc>
    {
    }
}
