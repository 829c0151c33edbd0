/*
 * Gathers a description of a client connection (user, device name and OS, addresses, hardware id,
 * gateway, theme and site) and passes it to the publishing helper's effective-access query.
 * BeginProcess does no checks or changes of its own and returns the helper's result unchanged.
 */
using Parameter = System.Management.Automation.ParameterAttribute;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;

namespace RASAdminEngine.Processes.PublishingProc
{
    public class GetPubEffectiveAccessProcModel : Core.Process.BaseInputModel
    {
        [Parameter(Mandatory = true)]
        public string Username { get; set; }

        [Parameter(Mandatory = false)]
        public string ClientDeviceName { get; set; }

        [Parameter(Mandatory = true)]
        public ClientTypes ClientDeviceOS { get; set; }

        [Parameter(Mandatory = false)]
        public string PrivateIPAddress { get; set; }

        /// <summary>
        /// Declared internal, unlike its siblings, so code outside this assembly cannot set it, yet
        /// it is still forwarded to the query.
        /// </summary>
        [Parameter(Mandatory = false)]
        internal string PublicIPAddress { get; set; }

        [Parameter(Mandatory = false)]
        public string HardwareID { get; set; }

        [Parameter(Mandatory = false)]
        public string GatewayIP { get; set; }

        [Parameter(Mandatory = false)]
        public uint ThemeId { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true, HiddenInREST = false)]
        public uint SiteId { get; set; } = 0;
    }

    [SignalRCommand("Get", "PubEffectiveAccess", typeof(GetPubEffectiveAccessProc), typeof(GetPubEffectiveAccessProcModel), APIVersion.v5)]
    public class GetPubEffectiveAccessProc : Core.Process.BaseProcess<GetPubEffectiveAccessProcModel>
    {
        private readonly Core.Process.PubProcessHelper PubProcessHelper;

        public GetPubEffectiveAccessProc(Core.Context context) : base(context)
        {
            PubProcessHelper = new Core.Process.PubProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            return PubProcessHelper.PubEffectiveAccess(InputModel.SiteId,
                                        InputModel.Username,
                                        InputModel.ClientDeviceName,
                                        (uint)InputModel.ClientDeviceOS,
                                        InputModel.PrivateIPAddress,
                                        InputModel.PublicIPAddress,
                                        InputModel.HardwareID,
                                        InputModel.GatewayIP,
                                        InputModel.ThemeId);
        }
    }
}
