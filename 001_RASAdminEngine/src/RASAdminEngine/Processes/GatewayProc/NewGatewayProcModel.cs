/*
 * Holds the parameters for adding a gateway server and applies them to a new Gateway object.
 * Server and SiteId are stored in the base name and site fields, and the ServerWithCreds set also
 * requires a username and a password. The No switches are stored inverted in the base install,
 * restart and firewall flags. UpdateObject resolves the server's IPv4 addresses, turns the gateway
 * on and applies the user portal choice.
 */
using Newtonsoft.Json;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Process;
using System.Management.Automation;
using System.Security;

namespace RASAdminEngine.Processes.GatewayProc
{
    public class NewGatewayProcModel : ListObjInputModel<Gateway>
    {
        [Parameter(ParameterSetName = "Server", Mandatory = true, Position = 0)]
        [Parameter(ParameterSetName = "ServerWithCreds", Mandatory = true, Position = 0)]
        [ValidateServer]
        public string Server
        {
            get => m_Name;
            set => m_Name = value;
        }

        [Parameter(ParameterSetName = "Server", Mandatory = false, Position = 1)]
        [Parameter(ParameterSetName = "ServerWithCreds", Mandatory = false, Position = 1)]
        [ValidateRange]
        public uint SiteId
        {
            get => m_SiteId;
            set => m_SiteId = value;
        }

        [Parameter(ParameterSetName = "ServerWithCreds", Mandatory = true)]
        [ValidateNotNullOrEmpty]
        [RASOptions(HiddenInREST = true)]
        public string Username
        {
            get => m_Username;
            set => m_Username = value;
        }

        [Parameter(ParameterSetName = "ServerWithCreds", Mandatory = true)]
        [ValidatePassword]
        [RASOptions(HiddenInREST = true)]
        [JsonConverter(typeof(SecureStringConverter))]
        public SecureString Password
        {
            get => m_Password;
            set => m_Password = value;
        }

        [Parameter(ParameterSetName = "Server", Mandatory = false)]
        [RASOptions(HiddenInREST = true)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public new SwitchParameter NoInstall
        {
            // Inverted: passing -NoInstall stores false in m_Install, and reading the switch gives
            // the negation of the stored flag. The ServerWithCreds set cannot pass it. NoRestart
            // and NoFireWallRules below work the same way.
            get => !m_Install;
            set => m_Install = !value;
        }

        [Parameter(Mandatory = false)]
        [RASOptions(HiddenInREST = true)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public new SwitchParameter NoRestart
        {
            get => !m_RestartIfNeeded;
            set => m_RestartIfNeeded = !value;
        }

        [Parameter(Mandatory = false)]
        [RASOptions(HiddenInREST = true)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public new SwitchParameter NoFireWallRules
        {
            get => !m_AddFireWallRules;
            set => m_AddFireWallRules = !value;
        }

        [Parameter(ParameterSetName = "Server", Mandatory = false)]
        [Parameter(ParameterSetName = "ServerWithCreds", Mandatory = false)]
        public bool? EnableUserPortal { get; set; }

        public override string DefaultParameterSetName() => "Server";

        public override bool UpdateObject(Gateway model)

        {
            // A null model returns false instead of throwing.
            if (model == null) return false;
            var ip = ProcessHelpers.resolveServerIPs(Server, IPVersion.Version4);
            // If the server resolves to no IPv4 address, an object-not-found error naming the
            // server is thrown before the model is changed.
            if (ip.Length == 0)
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_ObjectNotFound,
                    ResourceName.IDS_FAILED_TO_OBTAIN_IP_FOR, Server);
            model.Enabled = true;
            model.IPs = ip;

            // Only an explicit false has an effect here. Null or true leave the model's user
            // portal settings as they were.
            if (EnableUserPortal.HasValue && !EnableUserPortal.Value)
            {
                // User portal is disabled, but ignore conditions inherited from global setting.
                model.InheritDefaultUserPortalSettings = false;
                model.EnableUserPortal = false;
            }

            return true;
        }
    }
}
