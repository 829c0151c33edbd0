/*
 * Wraps admin runtime calls on the current session: DNS and FQDN resolution, Active Directory
 * location and object queries, account translation, listing and publishing installed applications,
 * agent diagnostics and event group subscriptions. Each call builds its inputs, calls one session
 * method, turns a failed result into an exception that carries the session's error text, and
 * deserializes the XML reply into a model. TranslateAccount builds on the others:
 * GetLocationFromAccount splits the account into a lookup location, GetADObjects runs an exact
 * search, and GetUserType classifies the single match. AddNewInstalledApps works the other way,
 * serializing apps and maintenance settings into XML before sending them.
 */
using Newtonsoft.Json;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.AgentDiagnostic;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Xml;

using RASBase = RASAdminEngine.Core.OutputModels.RASBase;

namespace RASAdminEngine.Core.Process
{
    internal class AdminRuntimeProcessHelpers : CommonProcessHelper
    {
        internal AdminRuntimeProcessHelpers(IRemoteSettings session) : base(session)
        {
        }

        /// <summary>
        /// Resolves  the DNS for the given server.
        /// </summary>
        /// <param name="siteId">The site identifier.</param>
        /// <param name="ServerName">Name of the server.</param>
        /// <param name="Version">The version.</param>
        /// <returns>The resolved DNS</returns>
        /// <exception cref="RASSerializationException"></exception>
        internal string ResolveDNS(uint siteId, string ServerName, IPVersion Version)
        {
            string resolvedDns = "";
            string error = string.Empty;
            // The IP version enum is passed as its numeric value. The resolved name comes back
            // through the ref argument and is returned as is.
            var returnResult = CurrentSession.ResolveDNS(siteId, ServerName, (uint)Version, ref resolvedDns, ref error);

            if (!CurrentSession.IsSuccess(returnResult))
            {
                string errorMessage = "Failed to resolve Server Name";
                // Example: an error of "host not found" gives "Failed to resolve Server Name -
                // host not found".
                if (!string.IsNullOrEmpty(error)) errorMessage += " - " + error;
                throw new RASSerializationException(
                    (ErrorCode)returnResult,
                    ResourceName.IDS_ERROR_MESSAGE, errorMessage);
            }
            CurrentSession.Log("Resolved Server successfully.");

            return resolvedDns;
        }

        /// <summary>
        /// Resolves the FQDN for the given server.
        /// </summary>
        /// <param name="siteId">The site identifier.</param>
        /// <param name="ServerName">Name of the server.</param>
        /// <returns>The resolved FQDN</returns>
        /// <exception cref="RASSerializationException"></exception>
        internal string ResolveFQDN(uint siteId, string ServerName)
        {
            string resolvedFqdn = "";
            string error = string.Empty;
            // Same flow as ResolveDNS but with no IP version; only the message texts differ.
            var returnResult = CurrentSession.ResolveFQDN(siteId, ServerName, ref resolvedFqdn, ref error);

            if (!CurrentSession.IsSuccess(returnResult))
            {
                string errorMessage = "Failed to resolve FQDN";
                if (!string.IsNullOrEmpty(error)) errorMessage += " - " + error;
                throw new RASSerializationException(
                    (ErrorCode)returnResult,
                    ResourceName.IDS_ERROR_MESSAGE, errorMessage);
            }
            CurrentSession.Log("Resolved FQDN successfully.");

            return resolvedFqdn;
        }

        /// <summary>
        /// Gets the AD locations.
        /// </summary>
        /// <param name="siteId">The site identifier.</param>
        /// <param name="adLocationType">Type of the ad location.</param>
        /// <param name="location">The location.</param>
        /// <returns></returns>
        /// <exception cref="RASSerializationException"></exception>
        public ADLocationsResult GetADLocations(uint siteId, ADLocationType adLocationType, string location)
        {
            var doc = new XmlDocument();
            var err = string.Empty;

            var result = CurrentSession.GetADLocations(siteId, adLocationType, location, ref doc, ref err);
            if (!CurrentSession.IsSuccess(result))
            {
                string errorMessage = "Failed to retrieve AD Locations";
                if (!string.IsNullOrEmpty(err)) errorMessage += " - " + err;
                throw new RASSerializationException(
                    (ErrorCode)result,
                    ResourceName.IDS_ERROR_MESSAGE, errorMessage);
            }
            // The reply's first child is deserialized whatever its name, instead of a node looked
            // up by path.
            var node = doc.FirstChild;
            var adLocationsResult = new ADLocationsResult();
            adLocationsResult.Serialize(true, ref node);
            CurrentSession.Log("Retrieved AD Locations successfully.");
            return adLocationsResult;
        }

        private static string GetLocationFromAccount(ref string account)
        {
            // Case 1: SAM Account can come with domain name with backslash
            // Case 2: SAM Account can come with domain name with forward slash.
            // Case 3: UPN                          - userdomain@domain.ext
            // Case 4: User SID                     - SID://<Domain name>/<SID>
            if (account == null) return string.Empty;

            // Backslashes are turned into slashes first so both SAM forms take the same branch.
            // The normalized text is written back even if no split follows.
            account = account.Replace('\\', '/');
            // '@' is tested before '/', so a string holding both is split at '@' only.
            if (account.Contains('@'))
            {
                var loc = account.Split('@');

                // Extra separators, as in "a@b@c" or "a/b/c", fail this check and fall through to
                // the exception below. "user@" splits into two parts and returns an empty
                // location.
                if (loc.Length == 2)
                {
                    account = loc[0];
                    return loc[1];
                }
            }
            else if (account.Contains('/'))
            {
                var loc = account.Replace("SID://", "").Split('/');

                if (loc.Length == 2)
                {
                    account = loc[1];
                    return loc[0];
                }
            }
            // Other forms (e.g. plain SIDs) are resolved on the server side.
            else
                return string.Empty;

            throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_FAILED_TO_TRANSLATE_ACCOUNT);
        }

        /// <summary>
        /// Maps the numeric sAMAccountType attribute to a UserType. Text that fails to parse
        /// becomes 0 and is switched on like any other number.
        /// </summary>
        private static UserType GetUserType(string samAccountTypeStr, string objectCategoryStr)
        {
            uint.TryParse(samAccountTypeStr, out var samAccountType);

            switch ((SAMAccountType)samAccountType)
            {
                case SAMAccountType.SAM_GROUP_OBJECT:
                case SAMAccountType.SAM_NON_SECURITY_GROUP_OBJECT:
                case SAMAccountType.SAM_ALIAS_OBJECT:
                case SAMAccountType.SAM_NON_SECURITY_ALIAS_OBJECT:
                    return UserType.Group;

                case SAMAccountType.SAM_USER_OBJECT:
                    return UserType.User;

                case SAMAccountType.SAM_MACHINE_ACCOUNT:
                    return UserType.Computer;

                default:
                    // When the account type matches no case, only an objectCategory that starts
                    // with "CN=Foreign-Security-Principal" is accepted; anything else throws.
                    if (objectCategoryStr.StartsWith("CN=Foreign-Security-Principal"))
                        return UserType.ForeignSecurityPrincipal;

                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidResult, ResourceName.IDS_FAILED_TO_TRANSLATE_ACCOUNT);
            }
        }

        /// <summary>
        /// Resolves an account given by name, SID or both into its AD record. It rewrites type,
        /// Account and SID in place and returns the raw attribute map of the single match.
        /// </summary>
        internal Dictionary<string, string> TranslateAccount(ref UserType type, ref string Account, ref string SID, ADAttributeFlags attributes = ADAttributeFlags.None,
                                                                                                                   bool addComputerFilterFlag = false)
        {
            // These five attributes are always added to the caller's set, because the lines below
            // read objectSid, sAMAccountType, objectCategory, sAMAccountName and
            // msDS-PrincipalName from the result.
            attributes |= ADAttributeFlags.Category | ADAttributeFlags.ObjectSID |
                          ADAttributeFlags.SAMAccountName | ADAttributeFlags.SAMAccountType | ADAttributeFlags.MSDSPrincipalName;
            var filters = ADFilterFlags.Users     | ADFilterFlags.Groups |
                           ADFilterFlags.BuiltinSecurityPrincipals;

            // Without this flag the search filters cover only users, groups and built-in security
            // principals.
            if (addComputerFilterFlag) filters |= ADFilterFlags.Computers;

            var location = GetLocationFromAccount(ref Account);

            // Site 0 is passed here rather than a caller's site, and exact matching is always on.
            var result = GetADObjects(0, location, attributes, filters, Account, SID, true);

            // Zero matches and several matches both throw, so an ambiguous name never picks one of
            // them.
            if (result.ADObjects.Count == 0 || result.ADObjects.Count > 1)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidResult, ResourceName.IDS_FAILED_TO_TRANSLATE_ACCOUNT);

            var adData = result.ADObjects[0];

            SID = adData["objectSid"];

            type = GetUserType(adData["sAMAccountType"], adData["objectCategory"]);

            // Fetch the account name if we have only the SID
            Account = type == UserType.Computer ?
                adData["sAMAccountName"].TrimEnd(new[] { '$' }) :
                adData["msDS-PrincipalName"].TrimStart(new[] { '\\' }).Replace("\\", "/");

            return adData;
        }

        /// <summary>
        /// Gets the AD objects.
        /// </summary>
        /// <param name="siteId">The site identifier.</param>
        /// <param name="location">The location.</param>
        /// <param name="attributes">The attributes.</param>
        /// <param name="filters">The filters.</param>
        /// <param name="NameFilter">The name filter.</param>
        /// <param name="SIDFilter">The SID filter.</param>
        /// <param name="exactMatch">Whether the name must match exactly.</param>
        /// <returns></returns>
        /// <exception cref="RASSerializationException"></exception>
        public ADObjectsResult GetADObjects(uint siteId, string location, ADAttributeFlags attributes, ADFilterFlags filters,
                                                string NameFilter, string SIDFilter, bool exactMatch = false)
        {
            var doc = new XmlDocument();
            string err = string.Empty;

            // Site, filters and match mode go straight to the session. The reply's first child
            // becomes an ADObjectsResult whose ADObjects entries are attribute-name-to-value maps,
            // as TranslateAccount reads them.
            var result = CurrentSession.GetADObjects(siteId, location, attributes, filters, NameFilter, SIDFilter, exactMatch, ref doc, ref err);

            if (!CurrentSession.IsSuccess(result))
            {
                string errorMessage = "Failed to retrieve AD Objects";
                if (!string.IsNullOrEmpty(err)) errorMessage += " - " + err;
                throw new RASSerializationException(
                    (ErrorCode)result,
                    ResourceName.IDS_ERROR_MESSAGE, errorMessage);
            }

            var node = doc.FirstChild;
            var adObjectsResult = new ADObjectsResult();
            adObjectsResult.Serialize(true, ref node);
            JsonConvert.SerializeObject(adObjectsResult);
            CurrentSession.Log($"Retrieved AD Locations successfully.");
            return adObjectsResult;
        }

        /// <summary>
        /// Gets the installed apps.
        /// </summary>
        /// <param name="siteId">The site identifier.</param>
        /// <param name="serverIDList">The server identifier list.</param>
        /// <returns></returns>
        /// <exception cref="RASSerializationException"></exception>
        public InstalledApp GetInstalledApps(uint siteId, string serverIDList)
        {
            XmlDocument doc = new XmlDocument();
            string err = string.Empty;

            var result = CurrentSession.GetInstalledApps(siteId, serverIDList, ref doc, ref err);
            if (!CurrentSession.IsSuccess(result))
            {
                string errorMessage = "Failed to get installed applications";
                if (!string.IsNullOrEmpty(err)) errorMessage += " - " + err;
                throw new RASSerializationException(
                    (ErrorCode)result,
                    ResourceName.IDS_ERROR_MESSAGE, errorMessage);
            }

            var installedApp = new InstalledApp();
            // RootXML is loaded as one InstalledApp; InstalledApp.Serialize reads nested entries
            // into its Children list.
            var node = doc.SelectSingleNode("/RootXML");

            installedApp.Serialize(true, ref node);            
            CurrentSession.Log($"Retrieved installed applications.");
            return installedApp;
        }

        /// <summary>
        /// Adds the new installed apps.
        /// </summary>
        /// <param name="siteId">The site identifier.</param>
        /// <param name="publishFrom">The publish from.</param>
        /// <param name="pubFromIds">The pub from ids.</param>
        /// <param name="parentID">The parent identifier.</param>
        /// <param name="previousId">The previous identifier.</param>
        /// <param name="NewApps">The new apps.</param>
        /// <param name="enableMode">The enable mode.</param>
        /// <param name="MaintenanceSettings">The maint settings.</param>
        /// <returns>
        ///   <c>true</c> if successful; otherwise, <c>false</c>.
        /// </returns>
        /// <exception cref="RASSerializationException"></exception>
        public bool AddNewInstalledApps(uint siteId, PublishFrom publishFrom, List<uint> pubFromIds,
                                            uint parentID, uint previousId, List<InstalledApp> NewApps,
                                            PubResourceEnabledMode enableMode, PubMaintenanceSettings MaintenanceSettings)
        {
            // A null id list or app list returns false before anything is sent; an empty app list
            // is still sent.
            if (pubFromIds == null || NewApps == null) return false;

            XmlDocument maintSettDoc = null;
            // Without maintenance settings the document stays null and is passed to the session as
            // null.
            if (MaintenanceSettings != null)
            {
                maintSettDoc = new XmlDocument();
                var maintSettNode = maintSettDoc.CreateNode(XmlNodeType.Element, "RootXML", string.Empty);

                // The thread-local "CreateXmlNode" slot is raised only around this Serialize call
                // and lowered right after. The slot is per thread, so only work on this thread
                // sees it. InstalledApp.Serialize raises and lowers the same slot itself.
                Thread.SetData(Thread.GetNamedDataSlot("CreateXmlNode"), true);
                MaintenanceSettings.Serialize(false, ref maintSettNode);
                Thread.SetData(Thread.GetNamedDataSlot("CreateXmlNode"), false);

                maintSettDoc.AppendChild(maintSettNode);
            }

            // The apps go under RootXML/Children as Child0, Child1 and so on. This is the same
            // "Children/Child0" layout InstalledApp.Serialize uses for nested apps.
            var newAppsdoc = new XmlDocument();
            var rootNode = newAppsdoc.CreateNode(XmlNodeType.Element, "RootXML", string.Empty);
            var childrenNode = newAppsdoc.CreateNode(XmlNodeType.Element, "Children", string.Empty);
            rootNode.AppendChild(childrenNode);
            newAppsdoc.AppendChild(rootNode);

            for (int i = 0; i < NewApps.Count; i++)
            {
                var tmpNode = newAppsdoc.CreateNode(XmlNodeType.Element, $"Child{i}", string.Empty);
                childrenNode.AppendChild(tmpNode);
                // Passing false writes the app's properties into its new child node, which is
                // already attached to the document.
                NewApps[i].Serialize(false, ref tmpNode);
            }
            var err = string.Empty;

            // The id list is copied to an array, and both XML documents are passed by reference.
            var result = CurrentSession.AddNewInstalledApps(siteId, parentID, previousId, publishFrom,
                                                                                pubFromIds.ToArray(), ref newAppsdoc, enableMode, ref maintSettDoc, ref err);

            if (!CurrentSession.IsSuccess(result))
            {
                string errorMessage = "Failed to add installed applications";
                if (!string.IsNullOrEmpty(err)) errorMessage += " - " + err;
                throw new RASSerializationException(
                    (ErrorCode)result,
                    ResourceName.IDS_ERROR_MESSAGE, errorMessage);
            }
            // true is returned only after a successful call; failures throw instead of returning
            // false.
            return true;
        }

        /// <summary>
        /// Creates the agent diagnostic object for the given type.
        /// </summary>
        /// <param name="agentDiagnosticType">The agent diagnostic type.</param>
        /// <returns></returns>
        internal static AgentDiagnostic AgentDiagnosticFactory(RASAgentDiagnosticType agentDiagnosticType)
        {
            // Each supported diagnostic type gets its own model class; any other value throws
            // RASOperationException.
            switch (agentDiagnosticType)
            {
                case RASAgentDiagnosticType.RDS:
                    return new RDSAgentDiagnostic();
                case RASAgentDiagnosticType.Gateway:
                    return new GatewayAgentDiagnostic();
                case RASAgentDiagnosticType.Broker:
                    return new BrokerAgentDiagnostic();
                case RASAgentDiagnosticType.Provider:
                    return new ProviderAgentDiagnostic();
                case RASAgentDiagnosticType.HALBDevice:
                    return new HALBDeviceAgentDiagnostic();
                case RASAgentDiagnosticType.Guest:
                    return new GuestAgentDiagnostic();
                case RASAgentDiagnosticType.EnrollmentServer:
                    return new EnrollmentServerAgentDiagnostic();
                default:
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidType, ResourceName.IDS_UNSUPPORTED_AGENT_DIAGNOSTIC_TYPE);
            }
        }

        public AgentDiagnostic GetAgentDiagnostic(uint siteId, string objServer, RASAgentDiagnosticType agentDiagnosticType)
        {

            var xmlDoc = new XmlDocument();
            string error = "";
            bool bLock = false;

            // The diagnostic type is converted to the session's RAS type number before the call.
            uint type = RASBase.RASTypeHelper.GetRASTypeAsUInt32((uint)agentDiagnosticType);

            // siteId is passed by reference, and whatever value the session leaves in it is handed
            // on to SerializeObject.
            uint returnResult = CurrentSession.GetAgentDiagnostic(type, objServer, ref siteId, ref xmlDoc, ref error);

            if (!CurrentSession.IsSuccess(returnResult))
                throw new RASOperationExceptionWithParams((ErrorCode)returnResult, ResourceName.IDS_FAILED_TO_RETRIEVE_AGENT_STATUS_FOR, objServer);

            // The factory runs only after the remote call succeeds, so an unsupported type is
            // reported after the request has been made.
            var agentStatusDiagnostic = AgentDiagnosticFactory(agentDiagnosticType);
            // A deserialization failure throws with whatever text SerializeObject leaves in error.
            if (!agentStatusDiagnostic.SerializeObject(CurrentSession, true, ref xmlDoc, ref siteId, ref bLock, ref error))
                throw new RASSerializationException(ResourceName.IDS_ERROR_MESSAGE, error);

            CurrentSession.Log("Successfully retrieved " + agentDiagnosticType.ToString() + " Agent Status for " + objServer);

            return agentStatusDiagnostic;
        }

        public void SubscribeToEventGroups(string channelName, ulong siteID, EventGroups eventGroups, RASServerType[] agentTypesFilter)
        {
            // Each server type is converted with the same RAS type mapping used for diagnostics;
            // an empty filter array is sent as an empty array.
            uint[] agentFilters = new uint[agentTypesFilter.Length];
            for (int i = 0; i < agentTypesFilter.Length; i++)
            {
                agentFilters[i] = RASBase.RASTypeHelper.GetRASTypeAsUInt32((uint)agentTypesFilter[i]);
            }

            string error = string.Empty;
            var returnResult = CurrentSession.SubscribeToEventGroups(channelName, siteID, eventGroups, agentFilters, ref error);

            if (!CurrentSession.IsSuccess(returnResult))
            {
                string message = "Failed to subscribe to event groups";
                if (!string.IsNullOrEmpty(error)) message += " - " + error;
                // Unlike the other failures here, this one throws RASOperationException with the
                // message and the raw result code.
                throw new RASOperationException(message, returnResult);
            }
        }
    }
}
