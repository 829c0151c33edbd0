/*
 * Declares Get-RASAWSSubnets with no members of its own; GetAWSSubnetsProc does the work, and
 * RASCmdlet writes an array result as one pipeline object per subnet.
 */
using System.Management.Automation;
using RASAdmin.Attributes;
using RASAdmin.Helpers;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.AWSSubnetsProc;

namespace RASAdmin.Commands
{
    [Cmdlet(VerbsCommon.Get, "RASAWSSubnets", HelpUri = "https://download.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Get-RASAWSSubnets")]
    [OutputType(typeof(AWSSubnet[]))]
    public class GetAWSSubnetsCommand : RASCmdlet<GetAWSSubnetsProcModel, GetAWSSubnetsProc> { }
}
