/*
 * Removes an AVD host. The Templated set names the host by ProviderId and VMId, and the Standalone
 * set names it by HostPoolId and AzureId. Both id properties store into one shared hostId field.
 * The process passes hostId, SiteId, HostPoolId and ProviderId to
 * AVDHostProcessHelper.RemoveAVDHost.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Attributes;
using System.Management.Automation;

namespace RASAdminEngine.Processes.AVDProc.AVDHostProc
{
    public class RemoveAVDHostProcModel : BaseAVDHostProcModel
    {
        [ValidateRange]
        [Parameter(Mandatory = true, ParameterSetName = "Templated")]
        public uint ProviderId { get; set; }
        [ValidateLength]
        [Parameter(Mandatory = true, ParameterSetName = "Templated")]
        public string VMId
        {
            get
            {
                // Returns the stored id only while the Templated set is active, and an empty
                // string otherwise.
                return GetHostId("Templated");
            }
            set
            {
                // Writes the same field as AzureId, so whichever of the two is set last wins.
                hostId = value;
            }
        }

        [ValidateRange]
        [Parameter(Mandatory = true, ParameterSetName = "Standalone")]
        public uint HostPoolId { get; set; }

        [ValidateLength]
        [Parameter(Mandatory = true, ParameterSetName = "Standalone")]
        public string AzureId
        {
            get
            {
                return GetHostId("Standalone");
            }
            set
            {
                hostId = value;
            }
        }

        internal string hostId { get; set; }

        /// <summary>
        /// For example, with hostId set and ParameterSetName equal to Standalone, VMId reads as an
        /// empty string while AzureId returns hostId.
        /// </summary>
        private string GetHostId(string parameterSetName)
        {
            return ParameterSetName == parameterSetName ? hostId : "";
        }
        public override string DefaultParameterSetName()
        {
            return "Templated";
        }
    }

    public class RemoveStandaloneAVDHostProcModel :RemoveAVDHostProcModel
    {
        public override string DefaultParameterSetName()
        {
            return "Standalone";
        }
    }

    public class RemoveTemplatedAVDHostProcModel:RemoveAVDHostProcModel
    {

    }

    [SignalRCommand("Remove", "AVDHost", typeof(RemoveAVDHostProc), typeof(RemoveAVDHostProcModel), APIVersion.v5)]
    public class RemoveAVDHostProc : BaseAVDHostProc<RemoveAVDHostProcModel>
    {

        public RemoveAVDHostProc(IContext context) : base(context)
        {

        }

        protected override object BeginProcess()
        {
            // Reads hostId directly rather than through VMId or AzureId, so the stored id is
            // passed whichever set is active. The ProviderId or HostPoolId that the set leaves out
            // is 0.
            AvdHostProcessHelper.RemoveAVDHost(InputModel.hostId, InputModel.SiteId, InputModel.HostPoolId, InputModel.ProviderId);
            return null;
        }
    }
}
