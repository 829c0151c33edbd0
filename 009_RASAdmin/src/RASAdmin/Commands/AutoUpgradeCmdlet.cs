/*
 * Declares cmdlets that read and change auto-upgrade settings and manage the messages tied to
 * them. Each is an empty RASCmdlet subclass parameterised by its process model and process. All
 * six name "Default" as their default parameter set.
 */
using System.Collections.Generic;
using RASAdmin.Helpers;
using RASAdminEngine.Core.Exceptions;
using System.Management.Automation;
using RASAdminEngine.Core.OutputModels.HostPool;
using RASAdminEngine.Processes.AutoUpgradeProc;
using RASAdminEngine.Core.OutputModels.Schedule;
using RASAdminEngine.Processes.AutoUpgradeProc.MessagesProc;

namespace RASAdmin.Commands
{
    /// <summary>
    /// Get declares AutoUpgradeSettings as its result, while its Set counterpart declares no output
    /// type.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, Constants.NounPrefix + "AutoUpgrade", DefaultParameterSetName = "Default", HelpUri = Constants.CmdletDocPage + "#" + Constants.NounPrefix + "AutoUpgrade")]
    [OutputType(typeof(AutoUpgradeSettings))]
    public class GetAutoUpgradeCommand : RASCmdlet<GetAutoUpgradeProcModel, GetAutoUpgradeProc> { }

    [Cmdlet(VerbsCommon.Set, Constants.NounPrefix + "AutoUpgrade", DefaultParameterSetName = "Default", HelpUri = Constants.CmdletDocPage + "#" + Constants.NounPrefix + "AutoUpgrade")]
    public class SetAutoUpgradeCommand : RASCmdlet<SetAutoUpgradeProcModel, SetAutoUpgradeProc> { }

    /// <summary>
    /// Messages are read back as ScheduleMessage, a type from the Schedule output-model namespace.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, Constants.NounPrefix + "AutoUpgradeMessage", DefaultParameterSetName = "Default", HelpUri = Constants.CmdletDocPage + "#" + Constants.NounPrefix + "AutoUpgradeMessage")]
    [OutputType(typeof(ScheduleMessage))]
    public class GetAutoUpgradeMessageCommand : RASCmdlet<GetAutoUpgradeMessageProcModel, GetAutoUpgradeMessageProc> { }

    [Cmdlet(VerbsCommon.Set, Constants.NounPrefix + "AutoUpgradeMessage", DefaultParameterSetName = "Default", HelpUri = Constants.CmdletDocPage + "#" + Constants.NounPrefix + "AutoUpgradeMessage")]
    public class SetAutoUpgradeMessageCommand : RASCmdlet<SetAutoUpgradeMessageProcModel, SetAutoUpgradeMessageProc> { }

    /// <summary>
    /// Messages have Add, Set and Remove cmdlets, whereas the settings themselves have only Get and
    /// Set.
    /// </summary>
    [Cmdlet(VerbsCommon.Add, Constants.NounPrefix + "AutoUpgradeMessage", DefaultParameterSetName = "Default", HelpUri = Constants.CmdletDocPage + "#" + Constants.NounPrefix + "AutoUpgradeMessage")]
    public class AddAutoUpgradeMessageCommand : RASCmdlet<AddAutoUpgradeMessageProcModel, AddAutoUpgradeMessageProc> { }

    /// <summary>
    /// Remove uses the same "Default" set and the same noun as Add, so both point to one help
    /// anchor.
    /// </summary>
    [Cmdlet(VerbsCommon.Remove, Constants.NounPrefix + "AutoUpgradeMessage", DefaultParameterSetName = "Default", HelpUri = Constants.CmdletDocPage + "#" + Constants.NounPrefix + "AutoUpgradeMessage")]
    public class RemoveAutoUpgradeMessageCommand : RASCmdlet<RemoveAutoUpgradeMessageProcModel, RemoveAutoUpgradeMessageProc> { }

}
