/*
 * Declares Add-RASCriteriaTheme with no members of its own: AddCriteriaThemeProcModel supplies the
 * parameters, AddCriteriaThemeProc does the work, and RASCmdlet handles binding, execution and
 * errors.
 */
using RASAdmin.Attributes;
using RASAdmin.Helpers;
using RASAdminEngine.Processes.AssignmentProc.CriteriaProc;
using System.Management.Automation;
using RASAdminEngine.Core.Interfaces;

namespace RASAdmin.Commands
{
    [Cmdlet(VerbsCommon.Add, "RASCriteriaTheme", HelpUri = "https://download.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Add-RASCriteriaTheme", DefaultParameterSetName = "Id")]
    public class AddCriteriaThemeCommand : RASCmdlet<AddCriteriaThemeProcModel, AddCriteriaThemeProc>
    {
    }
}
