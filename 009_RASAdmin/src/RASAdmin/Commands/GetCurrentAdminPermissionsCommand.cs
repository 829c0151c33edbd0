/*
 * Registers a Get cmdlet for CmdInfo.CurrentAdminPermissions.Noun that declares
 * CurrentAdminPermissions output. The empty class relies entirely on RASCmdlet running
 * GetCurrentAdminPermissionsProc with its model.
 */
using RASAdmin.Helpers;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.AdminPermissionsProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    [Cmdlet(
        VerbsCommon.Get,
        RASStorage.CmdletPrefix + CmdInfo.CurrentAdminPermissions.Noun,
        HelpUri = RASStorage.HelpUriPath + @"#Get-RASCurrentAdminPermissions")]
    [OutputType(typeof(CurrentAdminPermissions))]
    public class GetCurrentAdminPermissionsCommand: RASCmdlet<GetCurrentAdminPermissionsProcModel, GetCurrentAdminPermissionsProc>
    {
    }
}
