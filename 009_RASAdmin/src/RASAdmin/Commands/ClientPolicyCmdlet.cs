/*
 * Defines New, Get, Set and Remove cmdlets for client policies, each an empty RASCmdlet subclass
 * that binds a parameter model to an engine process.
 */
using System.Collections.Generic;
using RASAdmin.Helpers;
using RASAdminEngine.Core.Exceptions;
using System.Management.Automation;
using RASAdminEngine.Processes.ClientPolicyProc;
using RASAdminEngine.Core.OutputModels;

namespace RASAdmin.Commands
{
    /// <summary>
    /// New and Get declare ClientRules as their output type rather than a type named after the
    /// policy.
    /// </summary>
    [Cmdlet(VerbsCommon.New, Constants.NounPrefix + "ClientPolicy", DefaultParameterSetName = "Name", HelpUri = Constants.CmdletDocPage + "#" + Constants.NounPrefix + "ClientPolicy")]
    [OutputType(typeof(ClientRules))]
    public class NewClientPolicyCommand : RASCmdlet<NewClientPolicyProcModel, NewClientPolicyProc> { }


    [Cmdlet(VerbsCommon.Remove, Constants.NounPrefix + "ClientPolicy", DefaultParameterSetName = "Id", HelpUri = Constants.CmdletDocPage + "#" + Constants.NounPrefix + "ClientPolicy")]
    public class RemoveClientPolicyCommand : RASCmdlet<RemoveClientPolicyProcModel, RemoveClientPolicyProc> { }

    [Cmdlet(VerbsCommon.Get, Constants.NounPrefix + "ClientPolicy", DefaultParameterSetName = "Name", HelpUri = Constants.CmdletDocPage + "#" + Constants.NounPrefix + "ClientPolicy")]
    [OutputType(typeof(ClientRules))]
    public class GetClientPolicyCommand : RASCmdlet<GetClientPolicyProcModel, GetClientPolicyProc> { }

    /// <summary>
    /// Set and Remove default to the "Id" set, while New and Get default to "Name", so ambiguous
    /// calls resolve differently across these cmdlets.
    /// </summary>
    [Cmdlet(VerbsCommon.Set, Constants.NounPrefix + "ClientPolicy", DefaultParameterSetName = "Id", HelpUri = Constants.CmdletDocPage + "#" + Constants.NounPrefix + "ClientPolicy")]
    public class SetClientPolicyCommand : RASCmdlet<SetClientPolicyProcModel, SetClientPolicyProc> { }





}
