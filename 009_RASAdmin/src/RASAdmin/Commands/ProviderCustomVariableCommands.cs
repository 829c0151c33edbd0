/*
 * Exposes four PowerShell cmdlets for provider custom variables: Add, Get, Set and Remove. Each
 * class has an empty body, so whatever runs when the cmdlet is invoked comes from RASCmdlet.
 * RASCmdlet is closed over a parameter model type and a process type that are paired by name.
 * Changing what a cmdlet accepts or does therefore means changing that model and process pair, not
 * these classes.
 */
using RASAdmin.Helpers;
using RASAdminEngine.Core.OutputModels.Provider;
using RASAdminEngine.Processes.ProviderProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    [Cmdlet("Add", "RASProviderCustomVariable", DefaultParameterSetName = "Id", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Add-RASProviderCustomVariable")]
    public class AddProviderCustomVariableCommand : RASCmdlet<AddProviderCustomVariableProcModel, AddProviderCustomVariableProc>
    {

    }

    /// <summary>
    /// OutputType is metadata for PowerShell tooling and help, declaring an array of
    /// CustomizationVariable; it does not check what the process actually writes to the pipeline.
    /// </summary>
    [Cmdlet("Get", "RASProviderCustomVariable", DefaultParameterSetName = "Id", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Get-RASProviderCustomVariable")]
    [OutputType(typeof(CustomizationVariable[]))]
    public class GetProviderCustomVariableCommand : RASCmdlet<GetProviderCustomVariableProcModel, GetProviderCustomVariableProc>
    {

    }

    [Cmdlet("Set", "RASProviderCustomVariable", DefaultParameterSetName = "Id", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Set-RASProviderCustomVariable")]
    public class SetProviderCustomVariableCommand : RASCmdlet<SetProviderCustomVariableProcModel, SetProviderCustomVariableProc>
    {

    }

    [Cmdlet("Remove", "RASProviderCustomVariable", DefaultParameterSetName = "Id", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Remove-RASProviderCustomVariable")]
    public class RemoveProviderCustomVariableCommand : RASCmdlet<RemoveProviderCustomVariableProcModel, RemoveProviderCustomVariableProc>
    {

    }
}
