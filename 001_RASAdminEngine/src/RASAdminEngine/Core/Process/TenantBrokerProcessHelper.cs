/*
 * Wraps session calls to join a tenant broker, leave it, and read the joined-broker status.
 * Failures throw RASSerializationException with a message built from the tenant broker default
 * object's description and any session error text. GetJoinedBrokerStatus fetches XML and hands it
 * to SerializeJoinedBrokerStatus to build the result.
 */
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using System.Xml;

namespace RASAdminEngine.Core.Process
{
    public class TenantBrokerProcessHelper : CommonProcessHelper
    {
        #region Members
        /// <summary>
        /// Used only to get description text from the factory. A new default object is created for
        /// each message.
        /// </summary>
        private RASDefaultObject TenantBrokerId = RASDefaultObject.TenantBroker;
        #endregion

        #region Constructors
        public TenantBrokerProcessHelper(IRemoteSettings session) : base(session) { }
        #endregion

        /// <summary>
        /// For example, broker "tb1" with error "x" fails with "Failed to join &lt;desc&gt; (tb1) -
        /// Error: x". The parenthesised part is dropped when TenantBroker is empty.
        /// </summary>
        internal void JoinTenantBroker(uint siteId, string HashKey, string TenantBroker, string TenantName, string PublicDomainAdresses)
        {
            string err = "";
            uint retVal = CurrentSession.JoinTenantBroker(siteId, HashKey, TenantBroker, TenantName, PublicDomainAdresses, ref err);
            if (!CurrentSession.IsSuccess(retVal))
            {
                string errorMsg = "Failed to join " + RASObjFactory.GetNewDefaultObject(TenantBrokerId).GetObjectTableDesc()
                                                + (!string.IsNullOrEmpty(TenantBroker) ? " (" + TenantBroker + ")" : "");
                if (!string.IsNullOrEmpty(err))
                    errorMsg += " - Error: " + err;
                throw new RASSerializationException((ErrorCode)retVal, ResourceName.IDS_ERROR_MESSAGE, errorMsg);
            }

            CurrentSession.Log("Successfully joined " + RASObjFactory.GetNewDefaultObject(TenantBrokerId).GetObjectTableDesc()
                                        + " - " + TenantName, LogLevel.Verbose);
        }

        /// <summary>
        /// dwType is forwarded unchanged to the session. Only siteId scopes the unjoin.
        /// </summary>
        internal void UnjoinTenantBroker(uint siteId, uint dwType)
        {
            string err = "";

            uint retVal = CurrentSession.UnjoinTenantBroker(siteId, dwType, ref err);
            if (!CurrentSession.IsSuccess(retVal))
            {
                string errorMsg = "Failed to unjoin " + RASObjFactory.GetNewDefaultObject(TenantBrokerId).GetObjectTableDesc();
                if (!string.IsNullOrEmpty(err))
                    errorMsg += " - Error: " + err;
                throw new RASSerializationException((ErrorCode)retVal, ResourceName.IDS_ERROR_MESSAGE, errorMsg);
            }

            CurrentSession.Log("Successfully unjoing " + RASObjFactory.GetNewDefaultObject(TenantBrokerId).GetObjectTableDesc(), LogLevel.Verbose);
        }

        /// <summary>
        /// siteId is passed by ref, so any value the session writes back is what gets stamped on
        /// the result.
        /// </summary>
        internal JoinedBrokerStatus GetJoinedBrokerStatus(uint siteId)
        {
            XmlDocument xmlDocument = new XmlDocument();
            string err = "";
            uint retVal = CurrentSession.GetJoinedBrokerStatus(ref xmlDocument, ref siteId, ref err);
            if (!CurrentSession.IsSuccess(retVal))
            {
                string errorMsg = "Failed to retrieve Joined Broker Status ";
                if (!string.IsNullOrEmpty(err))
                    errorMsg += " - Error: " + err;
                throw new RASSerializationException((ErrorCode)retVal, ResourceName.IDS_ERROR_MESSAGE, errorMsg);
            }


            return SerializeJoinedBrokerStatus(xmlDocument, siteId);
        }

        /// <summary>
        /// Expects a RootXML top element. When no JoinedBrokerInfo child exists, it logs a warning
        /// and returns null, so callers must handle null.
        /// </summary>
        internal JoinedBrokerStatus SerializeJoinedBrokerStatus(XmlDocument xmlDocument, uint siteId)
        {
            XmlNode rootXMLNode = xmlDocument.SelectSingleNode("RootXML");
            XmlNode joinedBrokerInfoNode = rootXMLNode.SelectSingleNode("JoinedBrokerInfo");
            if (null == joinedBrokerInfoNode)
            {
                CurrentSession.Log("No joined Tenant Broker found!", LogLevel.Warning);
                return null;
            }
            JoinedBrokerStatus joinedBrokerStatus = new JoinedBrokerStatus();
            joinedBrokerStatus.Serialize(true, ref joinedBrokerInfoNode);
            // Set after Serialize so the caller's site id is what the result keeps.
            joinedBrokerStatus.SiteId = siteId;

            return joinedBrokerStatus;
        }
    }
}
