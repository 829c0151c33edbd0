/*
 * Binds PowerShell cmdlets for administrator accounts, group moves and administrator sessions to
 * engine process types. Each class has an empty body, so its parameters and behaviour come from
 * RASCmdlet and its model and process type arguments. The Cmdlet attribute gives the verb, a noun
 * of Constants.NounPrefix plus a suffix, the default parameter set, and a HelpUri anchored on that
 * same noun.
 */
using RASAdmin.Helpers;
using RASAdminEngine.Core.Exceptions;
using System.Management.Automation;
using RASAdminEngine.Processes.AdminAccountProc;
using RASAdminEngine.Processes.AdminSessionProc;
using RASAdminEngine.Core.OutputModels;

namespace RASAdmin.Commands
{
    /// <summary>
    /// With DefaultParameterSetName "Id", PowerShell picks the Id set when a call's arguments fit
    /// several parameter sets, while Get and Set below fall back to "Name" instead.
    /// </summary>
    [Cmdlet(VerbsCommon.Remove, Constants.NounPrefix + "AdminAccount", DefaultParameterSetName = "Id", HelpUri = Constants.CmdletDocPage + "#" + Constants.NounPrefix + "AdminAccount")]
    public class RemoveAdminAccountCommand : RASCmdlet<RemoveAdminAccountProcModel, RemoveAdminAccountProc> { }


    [Cmdlet(VerbsCommon.Get, Constants.NounPrefix + "AdminAccount", DefaultParameterSetName = "Name", HelpUri = Constants.CmdletDocPage + "#" + Constants.NounPrefix + "AdminAccount")]
    [OutputType(typeof(AdminAccount))]
    public class GetAdminAccountCommand : RASCmdlet<GetAdminAccountProcModel, GetAdminAccountProc> { }


    [Cmdlet(VerbsCommon.Set, Constants.NounPrefix + "AdminAccount", DefaultParameterSetName = "Name", HelpUri = Constants.CmdletDocPage + "#" + Constants.NounPrefix + "AdminAccount")]
    public class SetAdminAccountCommand : RASCmdlet<SetAdminAccountProcModel, SetAdminAccountProc> { }


    /// <summary>
    /// __AllParameterSets is PowerShell's name for the parameters that belong to no named set, so
    /// naming it as the default means no named set is preferred.
    /// </summary>
    [Cmdlet(VerbsCommon.Move, Constants.NounPrefix + "AdminToGroup", DefaultParameterSetName = "__AllParameterSets", HelpUri = Constants.CmdletDocPage + "#" + Constants.NounPrefix + "AdminToGroup")]
    public class MoveAdminToGroupCommand : RASCmdlet<MoveAdminToGroupProcModel, MoveAdminToGroupProc> { }


    [Cmdlet(VerbsCommon.Get, Constants.NounPrefix + "AdminSession", HelpUri = Constants.CmdletDocPage + "#" + Constants.NounPrefix + "AdminSession")]
    [OutputType(typeof(AdminSession))]
    public class GetAdminSessionCommand : RASCmdlet<GetAdminSessionProcModel, GetAdminSessionProc> { }

    [Cmdlet(VerbsLifecycle.Invoke, Constants.NounPrefix + "AdminSessionCmd", HelpUri = Constants.CmdletDocPage + "#" + Constants.NounPrefix + "AdminSessionCmd")]
    public class InvokeRASAdminSessionCommand : RASCmdlet<InvokeAdminSessionProcModel, InvokeAdminSessionProc> { }
}
