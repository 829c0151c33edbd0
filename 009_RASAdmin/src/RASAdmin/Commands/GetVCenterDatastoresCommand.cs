/*
 * Declares Get-RASVCenterDatastores with no members of its own. GetVCenterDatastoresProc does the
 * work, ByProvider is the default parameter set, and VCenterDatastore arrays are unrolled per
 * item.
 */
using RASAdmin.Attributes;
using RASAdmin.Helpers;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.GetVCenterDatastoresProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
	[Cmdlet(VerbsCommon.Get, "RASVCenterDatastores", DefaultParameterSetName = "ByProvider", HelpUri = "https://download.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Get-RASVCenterDatastores")]
	[OutputType(typeof(VCenterDatastore[]))]
	public class GetVCenterDatastoresCommand : RASCmdlet<GetVCenterDatastoresProcModel, GetVCenterDatastoresProc>
	{
	}
}
