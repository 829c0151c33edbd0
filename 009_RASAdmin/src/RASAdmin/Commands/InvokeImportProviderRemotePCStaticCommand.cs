using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Processes.ProviderProc;
namespace RASAdmin.Commands
{
	/// <summary>
	/// <para type="synopsis">Imports hosts using the specified CSV to the Remote PC Static Provider in RAS.</para>
	/// <para type="description">The Invoke-RASImportProviderRemotePCStatic cmdlet imports hosts using the specified CSV to the Remote PC Static Provider in RAS.</para>
	/// <example>
	/// <para>Invoke-RASImportProviderRemotePCStatic -Id 00c09c7f-3ff9-4d60-8fc7-52e27ba8b711 -CSVFile "C:\import.csv"</para>
	/// <para>(PowerShell) Adds hosts from the given CSV file to the specified Remote PC Static provider</para>
	/// </example>
	/// </summary>
	[Cmdlet(VerbsLifecycle.Invoke, "RASImportProviderRemotePCStatic", DefaultParameterSetName = "Id",HelpUri = "https://docs.example/ras/v21/powershell/RASAdmin/index.html#Invoke-RASImportProviderRemotePCStatic")]
	public class InvokeImportProviderRemotePCStaticCommand : RASCmdlet<InvokeImportProviderRemotePCStaticProcModel, InvokeImportProviderRemotePCStaticProc>
	{
	}
}
