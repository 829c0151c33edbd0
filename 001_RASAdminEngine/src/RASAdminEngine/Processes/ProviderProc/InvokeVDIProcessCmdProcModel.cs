/*
 * Input model for the VDI process command, declaring the three parameter sets that
 * InvokeVDIProcessCmdProc switches on. ProviderServer identifies the provider by server name with
 * an optional SiteId, which stays 0 when omitted and is passed as such to the lookup; ProviderId
 * identifies it by numeric Id. Both of those sets also require VDIHostId and the process Id.
 * InputObject instead takes a piped VDIServerAppInfo that carries server, host and PID. Command is
 * mandatory in every set, and several parameters are hidden from REST through RASOptions.
 */
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Attributes;
using System.Management.Automation;

namespace RASAdminEngine.Processes.ProviderProc
{

    /// <summary>
    /// Object that describes the parameters for invoking a VDI process command.
    /// </summary>
    public class InvokeVDIProcessCmdProcModel : BaseInputModel
    {
        ///<inheritdoc cref="VDIServerAppInfo.ServerID" />
        [Parameter(Mandatory = true, ParameterSetName = "ProviderServer", Position = 0)]
        [ValidateServer]
        [RASOptions(HiddenInREST = true)]
        public string VDIServer { get; set; }

        ///<inheritdoc cref="Service.SiteId" />
        [Parameter(Mandatory = false, ParameterSetName = "ProviderServer", Position = 1)]
        [ValidateRange]
        [RASOptions( ObjectSelector = true)]
        public uint SiteId { get; set; }

        ///<inheritdoc cref="Service.Id" />
        [Parameter(Mandatory = true, ParameterSetName = "ProviderId", Position = 0)]
        [ValidateRange]
        [RASOptions(HiddenInREST = true)]
        public uint ProviderId { get; set; }

        ///<inheritdoc cref="VDIServerAppInfo.VDIHostId" />
        [Parameter(Mandatory = true, ParameterSetName = "ProviderServer")]
        [Parameter(Mandatory = true, ParameterSetName = "ProviderId")]
        [ValidateLength]
        [RASOptions(HiddenInREST = true)]
        public string VDIHostId { get; set; }

        ///<inheritdoc cref="VDIServerAppInfo.PID" />
        [Parameter(Mandatory = true, ParameterSetName = "ProviderServer")]
        [Parameter(Mandatory = true, ParameterSetName = "ProviderId")]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint Id { get; set; }

        ///<inheritdoc cref="VDIServerAppInfo" />
        [Parameter(Mandatory = true, ParameterSetName = "InputObject", ValueFromPipeline = true, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public VDIServerAppInfo InputObject { get; set; }

        ///<inheritdoc cref="VDIServerAppInfo.ProcessingCommand" />
        [Parameter(Mandatory = true)]
        [RASOptions(HiddenInREST = true)]
        public VDIProcessCmd Command { get; set; }

        /// <summary>
        /// DefaultParameterSetName
        /// </summary>
        public override string DefaultParameterSetName()
        {
            // Names ProviderId as the default parameter set, matching the ProviderId case handled
            // in InvokeVDIProcessCmdProc.
            return "ProviderId";
        }
    }
}
