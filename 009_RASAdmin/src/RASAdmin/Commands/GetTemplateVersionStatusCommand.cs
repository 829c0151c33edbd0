/*
 * Registers Get-RASTemplateVersionStatus; the empty class inherits everything from RASCmdlet over
 * GetTemplateVersionStatusProcModel and GetTemplateVersionStatusProc.
 */
namespace RASAdmin.Commands
{
    using System.Management.Automation;
    using RASAdmin.Helpers;
    using RASAdminEngine.Core;
    using RASAdminEngine.Core.OutputModels.Template;
    using RASAdminEngine.Processes.TemplateVersionProc;

    /// <summary>
    /// Both an array of TemplateVersionStatus and a single TemplateVersionStatus are declared as
    /// outputs, and binding ambiguity is not settled by a preferred named set.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "RASTemplateVersionStatus", DefaultParameterSetName = ParameterAttribute.AllParameterSets, HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Get-RASTemplateVersionStatus")]
    [OutputType(typeof(TemplateVersionStatus[]), typeof(TemplateVersionStatus))]
    public class GetTemplateVersionStatusCommand : RASCmdlet<GetTemplateVersionStatusProcModel, GetTemplateVersionStatusProc>
    {
    }
}
