/*
 * Registers the Add-RASTemplateLicenseKey PowerShell cmdlet; the class declares no members, so all
 * parameters and processing come from RASCmdlet closed over AddTemplateLicenseKeyProcModel and
 * AddTemplateLicenseKeyProc.
 */
namespace RASAdmin.Commands
{
    using System.Management.Automation;
    using RASAdmin.Helpers;
    using RASAdminEngine.Core;
    using RASAdminEngine.Processes.TemplateProc;

    /// <summary>
    /// When the bound parameters fit more than one set, PowerShell resolves to the Id set.
    /// </summary>
    [Cmdlet(VerbsCommon.Add, "RASTemplateLicenseKey", DefaultParameterSetName = "Id", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Add-RASTemplateLicenseKey")]
    public class AddTemplateLicenseKeyCommand : RASCmdlet<AddTemplateLicenseKeyProcModel, AddTemplateLicenseKeyProc>
    {
    }
}
