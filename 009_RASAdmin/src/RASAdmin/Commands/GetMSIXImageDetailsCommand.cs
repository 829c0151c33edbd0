using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Processes.MSIXImageProc;
using RASAdminEngine.Core.OutputModels;
namespace RASAdmin.Commands
{
	/// <summary>
	/// <para type="synopsis">Gets information on the specified MSIX image in RAS.</para>
	/// <para type="description">The Get-RASMSIXImageDetails cmdlet gets information on the specified MSIX image in RAS.</para>
	/// <example>
	/// <para>Get-RASMSIXImageDetails -SourcePath C:\VHD\Example.VHD</para>
	/// <para>(PowerShell) Gets information on the image located in the source VHD file.</para>
	/// </example>
	/// </summary>
	[Cmdlet(VerbsCommon.Get, "RASMSIXImageDetails", HelpUri = "https://docs.example/ras/v21/powershell/RASAdmin/index.html#Get-RASMSIXImageDetails")]
	[OutputType(typeof(PackageDetails[]))]
	public class GetMSIXImageDetailsCommand : RASCmdlet<GetMSIXImageDetailsProcModel, GetMSIXImageDetailsProc>
	{
	}
}
