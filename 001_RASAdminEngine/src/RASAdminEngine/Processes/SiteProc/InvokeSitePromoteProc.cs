/*
 * Promotes a site to be the licensing site, working through one of its brokers. The model collects
 * the site selector, license-activation details and optional RAS admin credentials. BeginProcess
 * delegates to the inherited PromoteProcedure, and Promote, overridden here, holds the
 * site-specific steps. Promote reads the activation parameters, then finds the broker and a status
 * record. In forced mode it uses the primary broker's own status; otherwise it uses the site's
 * status and the broker named there. Promote calls PromoteSite only when the agent state is OK,
 * then hands the broker IP to the web admin configuration when that service exists.
 */
using System.Management.Automation;
using System.Security;
using Newtonsoft.Json;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Process;
using System.Linq;
using RASAdminEngine.Processes.PromoteProc;
using RASAdminEngine.Core.Interfaces;

namespace RASAdminEngine.Processes.SiteProc
{
	public class InvokeSitePromoteProcModel : InvokePromoteProcModel<Site>
    {
        [Parameter(Position = 0, ParameterSetName = "Name", Mandatory = true)]
        [ValidateLength]
        [RASOptions(ObjectSelector = true)]
        public string Name { get => this.m_Name; set => this.m_Name = value; }

        [Parameter(Position = 0, ParameterSetName = "Id", Mandatory = true)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint Id { get => this.m_Id; set => this.m_Id = value; }

        [Parameter(Mandatory = true)]
        [ValidateEmail(1)]
        public string Email { get => this.m_Email; set => this.m_Email = value; }

        [Parameter(Mandatory = true)]
        [ValidatePassword]
        [JsonConverter(typeof(SecureStringConverter))]
        public SecureString Password { get => this.m_Password; set => this.m_Password = value; }

        [Parameter(Mandatory = true)]
        public string Key { get => this.m_Key; set => this.m_Key = value; }

        [Parameter(Mandatory = false)]
        [ValidateMAC]
        public string MacAddress { get => this.m_MacAddress; set => this.m_MacAddress = value; }

        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty]
        public string RASAdminUsername { get => this.m_ServerUsername; set => this.m_ServerUsername = value; }

        [Parameter(Mandatory = false)]
        [JsonConverter(typeof(SecureStringConverter))]
        [ValidatePassword]
        public SecureString RASAdminPassword { get => this.m_ServerPassword; set => this.m_ServerPassword = value; }

        /// <summary>
        /// Force exists only in the Id set. Forced mode is also entered when the session itself is
        /// forced.
        /// </summary>
        [Parameter(ParameterSetName = "Id", Mandatory = false)]
        [RASOptions(HiddenInREST = true)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter Force { get; set; }
    }

    [SignalRCommand("Invoke", "SitePromote", typeof(InvokeSitePromoteProc), typeof(InvokeSitePromoteProcModel), APIVersion.v5)]
    public class InvokeSitePromoteProc : InvokePromoteProc<InvokeSitePromoteProcModel, Site>
    {
        public InvokeSitePromoteProc(Context context): 
            base(context, RASObject.Site, RASServerType.Site)
        {
            bLicensingSite = true;
        }

        protected override object BeginProcess()
        {
            // Perform Promote (next steps) procedure
            PromoteProcedure();
            // Nothing is returned; success is shown by the absence of an exception.
            return null;
        }

        protected override void Promote()
        {
            // The Activate and Password values gathered here are passed to PromoteSite below.
            LicenseActivationParameters licenseActivation = GetLicenseActivationParameters(true);

            ServerStatusInfo status;
            ConnectionBroker broker;
            // Forced mode holds if either source is set, and the same value is passed on to
            // PromoteSite.
            bool forceMode = CurrentSession.GetIsSessionForced() || InputModel.Force;
            if (forceMode)
            {
                // The set-name check ignores case. Any set other than Name goes by InputModel.Id.
                broker = InputModel.ParameterSetName.Equals("Name", System.StringComparison.CurrentCultureIgnoreCase)
                    ? GetPrimaryBrokerBySiteName()
                    : GetPrimaryBrokerById(InputModel.Id);
                // In forced mode, the status checked is the broker's own, not the site's.
                status = GetStatus(broker.Id, typeof(ConnectionBrokerSysInfo));
            }
            else
            {
                // Normal mode loads the site through the base lookup and rejects a site already
                // marked as the licensing site.
                Site Site = GetSiteSettings();
                InputModel.Id = Site.Id; // by -Name too: the broker and the promotion are of the site found
                status = GetStatus(Site.Id, typeof(SiteSysInfo));
                // The broker is looked up by the Server name reported in the site status, within
                // the site that InputModel.Id now holds.
                broker = GetBrokerSettings(status.Server);
            }

            // Any agent state other than OK aborts the promotion, and the error carries that
            // state.
            if (status.m_AgentState == AgentState.OK)
            {
                string password = null;
                // Convert SecureString into string
                if (InputModel.RASAdminPassword != null && InputModel.RASAdminPassword.Length > 0)
                {
                    // An absent or empty RASAdminPassword leaves password null.
                    password = ProcessHelpers.SecureStringToString(InputModel.RASAdminPassword);
                }
                StatusProcessHelper.PromoteSite(InputModel.Id, broker.Id,
                                                licenseActivation.Activate, InputModel.Email, 
                                                licenseActivation.Password, InputModel.Key, 
                                                InputModel.MacAddress, forceMode,
                                                InputModel.RASAdminUsername, password);
            }
            else
            {
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidOperation, ResourceName.IDS_CANNOT_PROMOTE_SITE, status.m_AgentState);
            }

            // Reached only after PromoteSite returns, because every failure above throws. When the
            // service is absent, the update is skipped.
            IWebAdminConfiguration webConfig = ProcessEngine.GetService<IWebAdminConfiguration>();
            if (webConfig != null)
            {
                webConfig.UpdateLicensingServer(broker.IP);
            }
        }

        private Site GetSiteSettings()
        {
            // base.BeginProcess resolves the site from the Name or Id selector.
            Site Site = (Site)base.BeginProcess();
            if (Site.LicensingSite)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidOperation, ResourceName.IDS_CANNOT_PROMOTE_RAS_SITE_LICENSING);
            return Site;
        }
        
        private ConnectionBroker GetBrokerSettings(string server)
        {
            return (ConnectionBroker)ListsProcessHelper.GetListObjByName(RASObject.ConnectionBroker, InputModel.Id, server, false);
        }
        
        private ConnectionBroker GetPrimaryBrokerBySiteName()
        {
            var siteList = ListsProcessHelper.GetListOfListObj(RASObject.Site, 0)
                .Cast<Site>().ToList();
            // Match is exact and case-sensitive over all sites. If names repeat, the first match
            // wins.
            var site = siteList.Where(x => x.Name == InputModel.Name).FirstOrDefault();
            if (site == null)
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidData,
                    ResourceName.IDS_OBJECT_BYNAME_WAS_NOT_FOUND, RASObject.Site, InputModel.Name);
            // Stores the found id so that PromoteSite later targets this site.
            InputModel.Id = site.Id;
            return GetPrimaryBrokerById(site.Id);
        }

        private ConnectionBroker GetPrimaryBrokerById(uint siteId)
        {
            var brokerList = GetBrokerList(siteId);
            // The broker with Priority 0 is taken as primary. If the site has none, the operation
            // fails.
            var broker = brokerList.Where(x => x.Priority == 0).FirstOrDefault();
            if (broker == null)
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidData,
                    ResourceName.IDS_PRIORITYBROKER_NOT_FOUND);
            return broker;
        }
    }
}
