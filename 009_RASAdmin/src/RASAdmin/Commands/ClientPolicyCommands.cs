/*
 * Declares the client policy cmdlets for ordering, invoking, secondary connections and
 * assignments. Every class except one has an empty body and gets its behavior from RASCmdlet,
 * typed by its own process model and process class. InvokeClientPolicyCommand alone overrides
 * BeginProcessing. It turns the name it was invoked under into a Duplicate, Import or Export flag
 * on QueryModel before base processing runs.
 */
using System;
using System.Management.Automation;

using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Exceptions;

using RASAdmin.Helpers;

using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.Assignment;
using RASAdminEngine.Core.OutputModels.ClientRulesPolicy.Session;
using RASAdminEngine.Processes.ClientPolicyProc;

namespace RASAdmin.Commands
{

    [Cmdlet(VerbsCommon.Set, "RASClientPolicyOrder", DefaultParameterSetName = "Id", HelpUri = "https://docs.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Set-RASClientPolicyOrder")]
    public class SetClientPolicyOrderCommand : RASCmdlet<SetClientPolicyOrderProcModel, SetClientPolicyOrderProc>
    {

    }

    /// <summary>
    /// Defaults to the Duplicate-Id-Legacy parameter set and declares two output types, ClientRules
    /// and RASFiles.
    /// </summary>
    [Cmdlet(VerbsLifecycle.Invoke, "RASClientPolicy", DefaultParameterSetName = "Duplicate-Id-Legacy", HelpUri = "https://docs.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Invoke-RASClientPolicy")]
    [OutputType(typeof(ClientRules), typeof(RASFiles))]
    public class InvokeClientPolicyCommand : RASCmdlet<InvokeClientPolicyProcModel, InvokeClientPolicyProc>
    {
        /// <summary>
        /// Infers the operation from the invoked name when the matching switch was not passed,
        /// checking duplicate, import and export in that order, and applies only the first match.
        /// For example, a name containing Export with no -Export bound sets Export to true and
        /// skips the legacy check.
        /// </summary>
        protected override void BeginProcessing()
        {
            // The name is lowercased so that the Contains checks below match however the name was
            // typed.
            var invocationName = MyInvocation.InvocationName.ToLower();
            if (invocationName.Contains("duplicate") && !MyInvocation.BoundParameters.ContainsKey("Duplicate"))
            {
                QueryModel.Duplicate = true;
                // Adding the switch to BoundParameters lets later code that reads bound parameters
                // see it as if the caller had passed it.
                MyInvocation.BoundParameters.Add("Duplicate", QueryModel.Duplicate);
                // Each inferring branch calls this after setting its flag, before base processing.
                QueryModel.FilterOutLegacyFromParameterSetName();
            }
            else if (invocationName.Contains("import") && !MyInvocation.BoundParameters.ContainsKey("Import"))
            {
                QueryModel.Import = true;
                MyInvocation.BoundParameters.Add("Import", QueryModel.Import);
                QueryModel.FilterOutLegacyFromParameterSetName();
            }
            else if (invocationName.Contains("export") && !MyInvocation.BoundParameters.ContainsKey("Export"))
            {
                QueryModel.Export = true;
                MyInvocation.BoundParameters.Add("Export", QueryModel.Export);
                QueryModel.FilterOutLegacyFromParameterSetName();
            }
            else if (ParameterSetName.ToLower().Contains("legacy"))
            {
                // Reached only when no branch above matched, for instance when the matching switch
                // was passed explicitly or the name holds none of the three words.
                throw new RASOperationException("Bad ParameterSet Name.", ErrorCode.InvalidInstanceID);
            }

            // Runs last, so the base class sees the flags and bound parameters set above.
            base.BeginProcessing();
        }
    }

    [Cmdlet(VerbsCommon.Add, "RASClientPolicyConnection", DefaultParameterSetName = "Id", HelpUri = "https://docs.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Add-RASClientPolicyConnection")]
    public class AddClientPolicyConnectionCommand : RASCmdlet<AddClientPolicyConnectionProcModel, AddClientPolicyConnectionProc>
    {

    }
    [Cmdlet(VerbsCommon.Remove, "RASClientPolicyConnection", DefaultParameterSetName = "Id", HelpUri = "https://docs.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Remove-RASClientPolicyConnection")]
    public class RemoveClientPolicyConnectionCommand : RASCmdlet<RemoveClientPolicyConnectionProcModel, RemoveClientPolicyConnectionProc>
    {

    }

    /// <summary>
    /// OutputType shares the attribute list with Cmdlet here and declares an array of
    /// SecondaryConnection.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "RASClientPolicyConnection", DefaultParameterSetName = "Id", HelpUri = "https://docs.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Get-RASClientPolicyConnection"), OutputType(typeof(SecondaryConnection[]))]
    public class GetClientPolicyConnectionCommand : RASCmdlet<GetClientPolicyConnectionProcModel, GetClientPolicyConnectionProc>
    {

    }

    /// <summary>
    /// Defaults to the Name parameter set, while the other cmdlets in this file default to Id or,
    /// for Invoke, to Duplicate-Id-Legacy.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "RASClientPolicyAssignment", DefaultParameterSetName = "Name", HelpUri = "https://docs.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Get-RASClientPolicyAssignment")]
    [OutputType(typeof(ClientPolicyAssignment))]
    public class GetClientPolicyAssignmentCommand : RASCmdlet<GetClientPolicyAssignmentProcModel, GetClientPolicyAssignmentProc>
    {
    }

    [Cmdlet(VerbsCommon.Set, "RASClientPolicyAssignment", DefaultParameterSetName = "Id", HelpUri = "https://docs.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Set-RASClientPolicyAssignment")]
    public class SetClientPolicyAssignmentCommand : RASCmdlet<SetClientPolicyAssignmentProcModel, SetClientPolicyAssignmentProc>
    {
    }
}
