/*
 * Promotes a connection broker within its site. The input model selects the broker by server, by
 * id or by a piped object. Each of these has a twin set that also requires an email and a password
 * and accepts an optional key and MAC address, while broker credentials may be added in any set.
 * Promote loads and checks the broker through GetBrokerSettings, records whether its site is the
 * licensing site, checks the agent state unless the session is forced, and then asks the status
 * helper to promote it. Afterwards, if the broker belongs to the current site of the session, the
 * web admin configuration, when present, is pointed at the broker's IP.
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using System;
using System.Linq;
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System.Security;
using Newtonsoft.Json;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Processes.PromoteProc;

using static RASAdminEngine.ParameterSetNames;

namespace RASAdminEngine.Processes.ConnectionBrokerProc
{
    #region Input Model

    public class InvokeConnectionBrokerPromoteProcModel : InvokePromoteProcModel<ConnectionBroker>
    {
        #region Server param set

        /// <summary>
        /// The "ServerWithCreds" literal must match the set names on Email, Password, Key and
        /// MacAddress, or those parameters will not join this set.
        /// </summary>
        [Parameter(Position = 0, ParameterSetName = SERVER_PARAM_SET_NAME, Mandatory = true)]
        [Parameter(Position = 0, ParameterSetName = "ServerWithCreds", Mandatory = true)]
        [ValidateServer]
        [RASOptions(ObjectSelector = true)]
        public string Server
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        [Parameter(ParameterSetName = SERVER_PARAM_SET_NAME, Mandatory = false, Position = 1)]
        [Parameter(ParameterSetName = "ServerWithCreds", Mandatory = false, Position = 1)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId
        {
            get { return m_SiteId; }
            set { m_SiteId = value; }
        }

        #endregion

        #region Id param set

        [Parameter(ParameterSetName = ID_PARAM_SET_NAME, Mandatory = true, Position = 0)]
        [Parameter(ParameterSetName = "IdWithCreds", Mandatory = true, Position = 0)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        #endregion

        #region InputObj param set

        [Parameter(ParameterSetName = INPUT_OBJ_PARAM_SET_NAME, Mandatory = true, ValueFromPipeline = true, Position = 0)]
        [Parameter(ParameterSetName = "InputObjectWithCreds", Mandatory = true, ValueFromPipeline = true, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public ConnectionBroker InputObject
        {
            get { return (ConnectionBroker)m_InputObject; }
            set { m_InputObject = value; }
        }

        #endregion


        #region Parameter sets with account

        /// <summary>
        /// Email and Password are mandatory only in the three sets with credentials, while Key and
        /// MacAddress are optional there.
        /// </summary>
        [Parameter(ParameterSetName = "ServerWithCreds", Mandatory = true)]
        [Parameter(ParameterSetName = "IdWithCreds", Mandatory = true)]
        [Parameter(ParameterSetName = "InputObjectWithCreds", Mandatory = true)]
        [ValidateEmail]
        public string Email
        {
            get { return m_Email; }
            set { m_Email = value; }
        }

        [Parameter(ParameterSetName = "ServerWithCreds", Mandatory = true)]
        [Parameter(ParameterSetName = "IdWithCreds", Mandatory = true)]
        [Parameter(ParameterSetName = "InputObjectWithCreds", Mandatory = true)]
        [ValidatePassword]
        [JsonConverter(typeof(SecureStringConverter))]
        public SecureString Password
        {
            get { return m_Password; }
            set { m_Password = value; }
        }

        [Parameter(ParameterSetName = "ServerWithCreds", Mandatory = false)]
        [Parameter(ParameterSetName = "IdWithCreds", Mandatory = false)]
        [Parameter(ParameterSetName = "InputObjectWithCreds", Mandatory = false)]
        public string Key
        {
            get { return m_Key; }
            set { m_Key = value; }
        }

        [Parameter(ParameterSetName = "ServerWithCreds", Mandatory = false)]
        [Parameter(ParameterSetName = "IdWithCreds", Mandatory = false)]
        [Parameter(ParameterSetName = "InputObjectWithCreds", Mandatory = false)]
        [ValidateMAC]
        public string MacAddress
        {
            get { return m_MacAddress; }
            set { m_MacAddress = value; }
        }

        #endregion


        /// <summary>
        /// Broker credentials carry no set name, so they are optional in every set.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty]
        public string BrokerUsername
        {
            get { return m_ServerUsername; }
            set { m_ServerUsername = value; }
        }

        [Parameter(Mandatory = false)]
        [JsonConverter(typeof(SecureStringConverter))]
        [ValidatePassword]
        public SecureString BrokerPassword
        {
            get { return m_ServerPassword; }
            set { m_ServerPassword = value; }
        }
    }
    #endregion

    [SignalRCommand(Verbs.Invoke, Nouns.BrokerPromote, typeof(InvokeConnectionBrokerPromoteProc), typeof(InvokeConnectionBrokerPromoteProcModel),
                   APIVersion.v4)]
    [SignalRCommand(Verbs.Invoke, Nouns.ConnectionBrokerPromote, typeof(InvokeConnectionBrokerPromoteProc), typeof(InvokeConnectionBrokerPromoteProcModel),
                    APIVersion.v5)]
    public class InvokeConnectionBrokerPromoteProc : InvokePromoteProc<InvokeConnectionBrokerPromoteProcModel, ConnectionBroker>
    {
        public InvokeConnectionBrokerPromoteProc(Context context)
            : base(context, RASObject.ConnectionBroker, RASServerType.ConnectionBroker)
        {
        }

        /// <summary>
        /// Promotion runs through the inherited PromoteProcedure, and the command returns no
        /// object.
        /// </summary>
        protected override object BeginProcess()
        {
            PromoteProcedure();
            return null;
        }

        protected override void Promote()
        {
            // Throws if the broker is the primary or is marked for deletion. In a forced session,
            // it also throws if no broker has the given server name.
            var connectionBroker = GetBrokerSettings();

            // Stored in the inherited field and then used to read the license activation
            // parameters.
            bLicensingSite = IsBrokerFromLicensingSite(connectionBroker.SiteId);

            // Starts as OK so that a forced session, which skips the status query, goes straight
            // to promotion.
            AgentState agentState = AgentState.OK;
                        
            bool bForcedSession = CurrentSession.GetIsSessionForced();
            if (!bForcedSession)
            {                
                // Reads the broker's agent state through its ConnectionBrokerSysInfo status.
                ServerStatusInfo status = GetStatus(connectionBroker.Id, typeof(ConnectionBrokerSysInfo));
                agentState = status.AgentState;
            }

            // Fetched before the state check, using the licensing-site flag just computed.
            LicenseActivationParameters licenseInfo = GetLicenseActivationParameters(bLicensingSite);

            // Only a broker whose agent reports OK is promoted. Any other state is raised as an
            // invalid operation that names the state.
            if (agentState == AgentState.OK)
            {
                string brokerPassword = null;
                // A null or empty broker password is passed as null rather than as an empty
                // string.
                if (InputModel.BrokerPassword != null && InputModel.BrokerPassword.Length > 0)
                    brokerPassword = ProcessHelpers.SecureStringToString(InputModel.BrokerPassword);

                //StartPromote
                StatusProcessHelper.PromoteBroker(connectionBroker.Id, licenseInfo.Activate, InputModel.Email, licenseInfo.Password, InputModel.Key, InputModel.MacAddress, bForcedSession,
                                                  InputModel.BrokerUsername, brokerPassword);
            }
            else
            {
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidOperation, ResourceName.IDS_CANNOT_PROMOTE_BACKUP_CONNECTION, agentState);
            }
                        
            // True when the broker is in the current site of the session, and only then is the
            // licensing server updated.
            bool isForcedSession = CurrentSession.GetCurrentSiteId() == connectionBroker.SiteId;
            var webAdminConfig = ProcessEngine.GetService<IWebAdminConfiguration>();
            // The web admin configuration service may be absent, in which case this step is
            // skipped.
            if (webAdminConfig !=  null && isForcedSession)
            {
                webAdminConfig.UpdateLicensingServer(connectionBroker.IP);
            }
        }

        /// <summary>
        /// This method returns a Connection broker object that will be finally promoted
        /// </summary>
        /// <returns></returns>
        protected virtual ConnectionBroker GetBrokerSettings()
        {
            ConnectionBroker connectionBroker = null;
            // Contains matches any set whose name includes "Server", such as ServerWithCreds. In a
            // forced session these sets are resolved by name here instead of by the base lookup.
            if (CurrentSession.GetIsSessionForced()
                && InputModel.ParameterSetName.Contains("Server"))
            {
                //Request is specifying a full server name, we need to find ID                
                var brokers = GetBrokerList(InputModel.SiteId);
                // Names are compared ignoring case under the current culture, and the first match
                // is taken. Duplicate server names in a site therefore resolve to whichever broker
                // is listed first.
                connectionBroker = brokers.Where(x => x.Server.Equals(InputModel.Server, StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();
                
                if (connectionBroker == null)
                    throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_NOBROKERWITHSERVER_FOUND, InputModel.Server);
            }
            else
            {
                // Uses the inherited BeginProcess to get the broker from the bound parameters.
                connectionBroker = (ConnectionBroker)base.BeginProcess();
            }

            // A broker with priority 0 is refused with the primary-broker error, and one already
            // marked for deletion is refused below.
            if (connectionBroker.Priority == 0)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidOperation, ResourceName.IDS_CANNOT_PROMOSE_RAS_CONNECTION_BROKER_PRIMARY);

            if (connectionBroker.MarkedForDeletion)
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidOperation, ResourceName.IDS_CANNOT_PROMOTE_RAS_CONNECTION_BROKER_DELETION,
                    connectionBroker.Server);

            return connectionBroker;

        }

        /// <summary>
        /// Loads the site by id. A missing site raises an object-not-found error rather than
        /// returning false.
        /// </summary>
        protected virtual bool IsBrokerFromLicensingSite(uint siteId)
        {
            var site = (Site)ListsProcessHelper.GetListObjByID(RASObject.Site, siteId);

            if (site == null)
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_NO_SITE_WITH_ID_WAS_FOUND, siteId);

            return site.LicensingSite;
        }
    }
}
