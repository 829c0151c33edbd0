using RASAdmin.Helpers;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.DevicesInfoProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    /// <summary>
    /// For more information and examples please refer to the the User Guide.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "RASDevicesInfo", HelpUri = ElratixDocsInfo.CmdletHelpDocsLink + "#Get-RASDevicesInfo")]
    [OutputType(typeof(DevicesInfo), typeof(DevicesInfo[]))]
    public class GetDevicesInfoCommand : RASCmdlet<GetDevicesInfoProcModel, GetDevicesInfoProc>
    {
    }
}
