/*
 * Declares the New, Get and Set cmdlets for custom routes. Each has an empty body that relies on
 * RASCmdlet with its process model and process class, and each defaults to the Name parameter set.
 */
using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.CustomRouteProc;

namespace RASAdmin.Commands
{
    /// <summary>
    /// New and Get both declare CustomRoute as their output type.
    /// </summary>
    [Cmdlet(VerbsCommon.New, "RASCustomRoute", DefaultParameterSetName = "Name", HelpUri = "https://docs.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#New-RASCustomRoute")]
    [OutputType(typeof(CustomRoute))]
    public class NewCustomRouteCommand : RASCmdlet<NewCustomRouteProcModel, NewCustomRouteProc>
    {

    }

    [Cmdlet(VerbsCommon.Get, "RASCustomRoute", DefaultParameterSetName = "Name", HelpUri = "https://docs.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Get-RASCustomRoute")]
    [OutputType(typeof(CustomRoute))]
    public class GetCustomRouteCommand : RASCmdlet<GetCustomRouteProcModel, GetCustomRouteProc>
    {

    }

    /// <summary>
    /// Declares no output type, unlike New and Get.
    /// </summary>
    [Cmdlet(VerbsCommon.Set, "RASCustomRoute", DefaultParameterSetName = "Name", HelpUri = "https://docs.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Set-RASCustomRoute")]
    public class SetCustomRouteCommand : RASCmdlet<SetCustomRouteProcModel, SetCustomRouteProc>
    {
    }
}
