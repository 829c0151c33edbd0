/*
 * Declares the five VM power cmdlets: Start, Stop, Suspend, Reset and Restart. All five share
 * VMPowerActionProcModel as their model type and differ only in the process type passed to
 * RASCmdlet, so a change to that model affects every one of them.
 */
using System.Management.Automation;

using RASAdmin.Helpers;

using RASAdminEngine.Processes.VMProc;

namespace RASAdmin.Commands
{
    /// <summary>
    /// Each power command defaults to the Id set and declares no output type.
    /// </summary>
    [Cmdlet(VerbsLifecycle.Start, "RASVM", DefaultParameterSetName = "Id", HelpUri = MainHelpers.HELP_LINK + "#Start-RASVM")]
    public class StartVMCommand : RASCmdlet<VMPowerActionProcModel, StartVMProc>
    {
    }

    [Cmdlet(VerbsLifecycle.Stop, "RASVM", DefaultParameterSetName = "Id", HelpUri = MainHelpers.HELP_LINK + "#Stop-RASVM")]
    public class StopVMCommand : RASCmdlet<VMPowerActionProcModel, StopVMProc>
    {
    }

    [Cmdlet(VerbsLifecycle.Suspend, "RASVM", DefaultParameterSetName = "Id", HelpUri = MainHelpers.HELP_LINK + "#Suspend-RASVM")]
    public class SuspendVMCommand : RASCmdlet<VMPowerActionProcModel, SuspendVMProc>
    {
    }

    /// <summary>
    /// Reset takes its verb from VerbsCommon, while the other four use VerbsLifecycle verbs.
    /// </summary>
    [Cmdlet(VerbsCommon.Reset, "RASVM", DefaultParameterSetName = "Id", HelpUri = MainHelpers.HELP_LINK + "#Reset-RASVM")]
    public class ResetVMCommand : RASCmdlet<VMPowerActionProcModel, ResetVMProc>
    {
    }
    [Cmdlet(VerbsLifecycle.Restart, "RASVM", DefaultParameterSetName = "Id", HelpUri = MainHelpers.HELP_LINK + "#Restart-RASVM")]
    public class RestartVMCommand : RASCmdlet<VMPowerActionProcModel, RestartVMProc>
    {
    }
}
