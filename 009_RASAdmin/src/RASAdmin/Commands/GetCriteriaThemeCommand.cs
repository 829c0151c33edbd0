/*
 * Declares Get-RASCriteriaTheme with no members of its own. GetCriteriaThemeProc does the work,
 * and a uint array result is written one number per pipeline object.
 */
using RASAdmin.Attributes;
using RASAdmin.Helpers;
using RASAdminEngine.Processes.AssignmentProc.CriteriaProc;
using System.Management.Automation;
using RASAdminEngine.Core.Interfaces;

namespace RASAdmin.Commands
{
    [Cmdlet(VerbsCommon.Get, "RASCriteriaTheme", HelpUri = "https://download.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Get-RASCriteriaTheme", DefaultParameterSetName = "Id")]
    [OutputType(typeof(uint[]))]
    public class GetCriteriaThemeCommand : RASCmdlet<GetCriteriaThemeProcModel, GetCriteriaThemeProc>
    {
    }
}
