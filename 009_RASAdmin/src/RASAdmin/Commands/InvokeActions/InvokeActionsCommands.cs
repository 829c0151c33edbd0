/*
 * Declares three Invoke cmdlets for repair, retrying the last action and stopping optimization.
 * Each is an empty RASCmdlet subclass whose model and process types carry its behaviour.
 */
using System.Management.Automation;

using RASAdmin.Helpers;

using RASAdminEngine.Processes.InvokeActionsProc;

namespace RASAdmin.Commands.InvokeActions
{
    /// <summary>
    /// None of the three declares an OutputType, so PowerShell tooling gets no output type hint for
    /// them.
    /// </summary>
    [Cmdlet(VerbsLifecycle.Invoke, "RASRepair", HelpUri = MainHelpers.HELP_LINK + "#Invoke-RASRepair")]
    public class InvokeRASRepairCommand : RASCmdlet<InvokeRepairProcModel, InvokeRepairProc>
    {
    }

    [Cmdlet(VerbsLifecycle.Invoke, "RASRetryLastAction", HelpUri = MainHelpers.HELP_LINK + "#Invoke-RASRetryLastAction")]
    public class InvokeRASRetryLastActionCommand : RASCmdlet<InvokeRetryLastActionProcModel, InvokeRetryLastActionProc>
    {
    }

    [Cmdlet(VerbsLifecycle.Invoke, "RASStopOptimization", HelpUri = MainHelpers.HELP_LINK + "#Invoke-RASStopOptimization")]
    public class InvokeRASStopOptimizationCommand : RASCmdlet<InvokeStopOptimizationProcModel, InvokeStopOptimizationProc>
    {
    }
}
