/*
 * Registers Get-RASTemplateLicenseKey; the class adds no members, so binding and execution come
 * from RASCmdlet over GetTemplateLicenseKeyProcModel and GetTemplateLicenseKeyProc.
 */
namespace RASAdmin.Commands
{
    using System.Management.Automation;
    using RASAdmin.Helpers;
    using RASAdminEngine.Core;
    using RASAdminEngine.Core.OutputModels.Template;
    using RASAdminEngine.Processes.TemplateProc;

    /// <summary>
    /// Id is the fallback parameter set, and TemplateLicense is only the declared output type, not
    /// an enforced one.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "RASTemplateLicenseKey", DefaultParameterSetName = "Id", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Get-RASTemplateLicenseKey")]
    [OutputType(typeof(TemplateLicense))]
    public class GetTemplateLicenseKeyCommand : RASCmdlet<GetTemplateLicenseKeyProcModel, GetTemplateLicenseKeyProc>
    {
    }
}
