/*
 * Exposes one Invoke cmdlet, an empty RASCmdlet subclass that runs the update-check process and
 * declares its result as CheckForUpdate.
 */
using RASAdmin.Helpers;
using RASAdminEngine.Core.Exceptions;
using System.Management.Automation;
using RASAdminEngine.Processes.CheckForUpdateProc;
using RASAdminEngine.Core.OutputModels;

namespace RASAdmin.Commands
{
    [Cmdlet(VerbsLifecycle.Invoke, Constants.NounPrefix + "CheckForUpdate", HelpUri = Constants.CmdletDocPage + "#" + Constants.NounPrefix + "CheckForUpdate")]
    [OutputType(typeof(CheckForUpdate))]
    public class InvokeCheckForUpdateCommand : RASCmdlet<InvokeCheckForUpdateProcModel, InvokeCheckForUpdateProc> { }
}
