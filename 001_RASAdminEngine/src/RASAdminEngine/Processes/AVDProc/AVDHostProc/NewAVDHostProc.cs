/*
 * Creates AVD hosts in a host pool. The Templated set takes a host count and the Standalone set
 * takes an Azure id, and both require HostPoolId and allow an optional SiteId. The process passes
 * all four values to AVDHostProcessHelper.NewAVDHost, leaving the one the active set does not use
 * at its default.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Attributes;
using System.Management.Automation;

namespace RASAdminEngine.Processes.AVDProc.AVDHostProc
{
    public class NewAVDHostProcModel : BaseAVDHostProcModel
    {
        [ValidateRange]
        [Parameter(Mandatory = true)]
        public uint HostPoolId { get; set; }

        [ValidateRange]
        [Parameter(Mandatory = true, ParameterSetName = "Templated")]
        public uint NumberOfHosts { get; set; }

        [ValidateLength]
        [Parameter(Mandatory = true, ParameterSetName = "Standalone")]
        public string AzureId { get; set; }
        public override string DefaultParameterSetName()
        {
            return "Templated";
        }
    }

    /// <summary>
    /// Same parameters as the base model but defaults to Standalone, while the templated subclass
    /// keeps the inherited Templated default.
    /// </summary>
    public class NewStandaloneAVDHostProcModel: NewAVDHostProcModel
    {
        public override string DefaultParameterSetName()
        {
            return "Standalone";
        }
    }

    public class NewTemplatedAVDHostProcModel:NewAVDHostProcModel
    {
    }

    [SignalRCommand("New", "AVDHost", typeof(NewAVDHostProc), typeof(NewAVDHostProcModel), APIVersion.v5)]
    public class NewAVDHostProc : BaseAVDHostProc<NewAVDHostProcModel>
    {

        public NewAVDHostProc(IContext context) : base(context)
        {

        }

        protected override object BeginProcess()
        {
            // In the Templated set AzureId is left null, and in the Standalone set NumberOfHosts
            // is left 0.
            AvdHostProcessHelper.NewAVDHost(InputModel.AzureId, InputModel.SiteId, InputModel.HostPoolId, InputModel.NumberOfHosts);
            return null;
        }
    }
}
