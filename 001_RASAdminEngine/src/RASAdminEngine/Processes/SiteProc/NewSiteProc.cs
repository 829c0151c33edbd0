/*
 * Creates a site together with a connection broker and a gateway on one server. The model gathers
 * the server, an optional name, credentials and No* switches that invert internal flags.
 * BeginProcess resolves the server to an IP, builds install flags, adds the site, then adds a
 * broker and a gateway under it. If adding either of those throws, RevertAddingSite deletes what
 * was created and the error propagates. The model is passed with the broker call, and its
 * UpdateObject writes the resolved IP onto that broker.
 */
using System;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Process;
using Newtonsoft.Json;
using System.Management.Automation;
using System.Net;
using System.Net.Sockets;
using System.Security;

namespace RASAdminEngine.Processes.SiteProc
{
    public class NewSiteProcModel : BaseInputModel<RASListObj>
    {
        [Parameter(ParameterSetName = "Server", Mandatory = true, Position = 0)]
        [Parameter(ParameterSetName = "ServerWithCreds", Mandatory = true, Position = 0)]
        [ValidateServer]
        public string Server { get; set; }

        [Parameter(ParameterSetName = "Server", Mandatory = false)]
        [Parameter(ParameterSetName = "ServerWithCreds", Mandatory = false)]
        [ValidateLength]
        public string Name { get; set; }

        [Parameter(ParameterSetName = "Server", Mandatory = false)]
        [RASOptions(HiddenInREST = true)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter NoInstall { get => !this.m_Install; set => this.m_Install = !value; }

        [Parameter(ParameterSetName = "ServerWithCreds", Mandatory = false)]
        [RASOptions(HiddenInREST = true)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter NoFireWallRules { get => !this.m_AddFireWallRules; set => this.m_AddFireWallRules = !value; }

        [Parameter(ParameterSetName = "ServerWithCreds", Mandatory = false)]
        [RASOptions(HiddenInREST = true)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter NoRestart { get => !this.m_RestartIfNeeded; set => this.m_RestartIfNeeded = !value; }
        [Parameter(ParameterSetName = "ServerWithCreds", Mandatory = true)]
        [ValidateNotNullOrEmpty]
        [RASOptions(HiddenInREST = true)]
        public string Username { get; set; }

        [Parameter(ParameterSetName = "ServerWithCreds", Mandatory = true)]
        [ValidatePassword]
        [JsonConverter(typeof(SecureStringConverter))]
        [RASOptions(HiddenInREST = true)]
        public SecureString Password { get; set; }

        /// <summary>
        /// These flags default to true; only the No* switches clear them.
        /// </summary>
        internal bool m_Install { set; get; } = true;

        internal bool m_RestartIfNeeded { set; get; } = true;

        internal bool m_AddFireWallRules { set; get; } = true;

        /// <summary>
        /// BeginProcess sets this before any object is added, and UpdateObject relies on it being
        /// non-null.
        /// </summary>
        internal IPAddress m_ip { set; get; }
        public override string DefaultParameterSetName() { return "Server"; }

        /// <summary>
        /// A broker gets the resolved IP in dotted form; other object types pass through unchanged.
        /// The result is true in every case.
        /// </summary>
        public override bool UpdateObject(RASListObj model)
        {
            if (model is ConnectionBroker)
            {
                var broker = (ConnectionBroker)model;
                broker.IP = m_ip.ToString();
            }
            return true;
        }
    }

    [SignalRCommand("New", "Site", typeof(NewSiteProc), typeof(NewSiteProcModel), APIVersion.v5)]
    public class NewSiteProc : BaseProcess<NewSiteProcModel>
    {
        readonly ListsProcessHelper ListsProcessHelper;

        public NewSiteProc(Context context)
            : base(context)
        {
            this.ListsProcessHelper = new ListsProcessHelper(this.CurrentSession);
        }

        /// <summary>
        /// Undoes a partial creation in this order: gateway, then broker, then site. The broker
        /// deletion gets the install flag and the credentials.
        /// </summary>
        private void RevertAddingSite(Site site, ConnectionBroker broker, Gateway gateway, string pass)
        {
            bool bInstall = InputModel.m_Install;
            // Example: if the gateway add threw, gateway is null, so bInstall becomes false even
            // when m_Install is true.
            if (bInstall && gateway == null)
                bInstall = false;
            if (gateway != null)
                ListsProcessHelper.DelListObj(RASObject.Gateway, InputModel.Server, gateway.Id, false, "", "", "");
            if (broker != null)
                ListsProcessHelper.DelListObj(RASObject.ConnectionBroker, InputModel.Server, broker.Id, bInstall, "", InputModel.Username, pass);
            ListsProcessHelper.DelListObj(RASObject.Site, InputModel.Server, site.Id, false, "", "", "");
        }

        protected override object BeginProcess()
        {
            // Compose IP from server string
            try
            {
                InputModel.m_ip = IPAddress.Parse(InputModel.Server);
            }
            catch (Exception exception)
            {
                CurrentSession.Log("Server IP could not be parsed" + exception, LogLevel.Verbose);
            }
            if (InputModel.m_ip == null)
            {
                try
                {
                    // The DNS lookup runs only when parsing failed. A host with only IPv6
                    // addresses leaves m_ip null.
                    var host = Dns.GetHostEntry(InputModel.Server);
                    // use first IPv4 address
                    foreach (IPAddress ip in host.AddressList)
                    {
                        if (ip.AddressFamily == AddressFamily.InterNetwork)
                        {
                            InputModel.m_ip = ip;
                            break;
                        }
                    }
                }
                catch (Exception exception)
                {
                    CurrentSession.Log("Server IP could not be resolved" + exception, LogLevel.Verbose);
                }
            }
            // If both paths fail, m_ip stays null and the command stops before anything is
            // created.
            if (InputModel.m_ip == null)
                 throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_FAILED_TO_OBTAIN_IP, InputModel.Server);

            // The server string doubles as the site name when no name is given.
            if (string.IsNullOrEmpty(InputModel.Name))
                InputModel.Name = InputModel.Server;
            // Convert SecureString into string
            string password = null;
            if (InputModel.Password != null && InputModel.Password.Length > 0)
            {
                password = ProcessHelpers.SecureStringToString(InputModel.Password);
            }

            // Sub-flags are added only together with Install, so -NoInstall yields None regardless
            // of the firewall or restart switches.
            InstallFlags flags = InstallFlags.None;
            if (InputModel.m_Install)
            {
                flags |= InstallFlags.Install;
                if (InputModel.m_AddFireWallRules)
                    flags |= InstallFlags.AddFWRules;
                if (InputModel.m_RestartIfNeeded)
                    flags |= InstallFlags.RebootConditionally;
            }
            
            // The site is created first, with parent id 0. Its id then becomes the parent for the
            // broker and the gateway.
            var site = (Site)ListsProcessHelper.AddListObj(null, RASObject.Site, 0, InputModel.Name, flags, "", InputModel.Username, password);

            if (site == null)
            {
                // A null site means nothing was created, so there is nothing to revert.
                return null;
            }
            else
            {
                ConnectionBroker broker = null;
                Gateway gateway = null;
                try
                {
                    // Only this call receives InputModel, which lets its UpdateObject set the
                    // broker IP.
                    broker = (ConnectionBroker)ListsProcessHelper.AddListObj(InputModel, RASObject.ConnectionBroker, site.Id, InputModel.Server, flags, "", InputModel.Username, password);
                    gateway = (Gateway)ListsProcessHelper.AddListObj(null, RASObject.Gateway, site.Id, InputModel.Server, flags, "", InputModel.Username, password);
                }
                catch (RASException)
                {
                    // RAS errors are rethrown unchanged after cleanup.
                    RevertAddingSite(site, broker, gateway, password);
                    throw;
                }
                catch (Exception ex)
                {
                    RevertAddingSite(site, broker, gateway, password);
                    // Other exceptions are wrapped, with the original kept as the inner exception.
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidResult, ResourceName.IDS_ERROR_OCCURRED, ex);
                }
                return site;
            }
        }
    }
}
