/*
 * Declares the managed contract for driving the remote engine: connecting and disconnecting,
 * locking tables and objects, reading and writing list, publishing, admin, certificate and default
 * objects, and running commands on hosts, templates, agents and devices. Most members return a
 * uint status that a caller tests with the inherited IsSuccess, and pass error text back through a
 * ref string. Members that return bool report the outcome directly. Object data travels as
 * XmlDocument values filled through ref parameters, and many calls carry the site ID by ref so it
 * comes back to the caller. An edit follows the order stated for ApplySettings: lock first with
 * LockTable, LockObjByID or a getter with bLock set, change the object, then apply.
 */
using Newtonsoft.Json.Linq;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.MFA;
using RASAdminEngine.Core.OutputModels.Tenant;
using System;
using System.Management.Automation;
using System.Xml;

namespace RASAdminEngine.Core;

/// <summary>
/// An implementer must also supply ILockedSettings, IMFAUsersSettings, ITranslateError and
/// IStringCODEC, so a single object provides error checks and string encryption alongside these
/// operations. Every ref string, including rError, must hold a value such as string.Empty before
/// the call, as C# requires for ref arguments.
/// </summary>
public interface IRemoteSettings : ILockedSettings, IMFAUsersSettings, ITranslateError, IStringCODEC
{
    /// <summary>
    /// Reads and writes a forced-session flag kept by the implementer. Connect also takes a force
    /// argument of its own for each call.
    /// </summary>
    bool GetIsSessionForced();

    void SetIsSessionForced(bool isSessionForced);

    bool IsLockedSettingsNull();

    /// <summary>
    /// The uint result should go to IsSuccess rather than being compared with a fixed number,
    /// because the implementer decides which codes mean success.
    /// </summary>
    uint SetLanguage(LanguageType language);

    /// <summary>
    /// Because result is ref, it must be assigned before the call, and it may come back replaced
    /// with outcome text. The uint return is the status.
    /// </summary>
    uint ActivateLicense(string email, string password, string licenseKey, string macAddress, bool bActivate, ref string result);

    /// <summary>
    /// Validates and applies local changes and sends the change to remote server and applies the change.
    /// The method must be called only after <see cref="LockTable"/> was called on the same table with the same <paramref name="dwSiteID"/>.
    /// <seealso cref="LockTable"/>
    /// <seealso cref="LockObjByID"/>
    /// </summary>
    /// <returns></returns>
    uint ApplySettings(ref string rError, bool waitAllSiteBrokers);

    /// <summary>
    /// The user is given both as an account name and as a SID. Here error takes the role that
    /// rError has in the other members.
    /// </summary>
    uint AssignUserToAVDHostPool(uint hpId, string account, string sid, ref string error);

    uint ClearAgentLogFile(uint dwObjType, string serverName, uint dwPort, bool bAllFiles, ref string rError);

    /// <summary>
    /// server and paList are ref, so the call can hand back a server name and a filled list through
    /// them. When omitted, retires defaults to 0 and force defaults to false.
    /// </summary>
    uint Connect(LogonType logonType, string username, string password, ref string server, string peSession, Language language, ref string paList, ref string rError, uint retires = 0, bool force = false);

    /// <summary>
    /// bContainsKey and bContainsCert come back set according to what the PFX held, so a caller can
    /// tell what the PEM output contains. The bool return is the overall outcome.
    /// </summary>
    bool ConvertPfxToPem(string szPfxFile, string szPassword, string szPEMFile, ref bool bContainsKey, ref bool bContainsCert, ref string rError);

    /// <summary>
    /// noOfHostsToCreate is the count of new hosts for pool hpId. tableId and siteID say where the
    /// pool is stored.
    /// </summary>
    uint CreateAndAddHostsToHostPool(uint tableId, string hpName, uint siteID, uint hpId, uint noOfHostsToCreate, ref string rError);

    /// <summary>
    /// Returns two IDs for the icon read from szFilePath at dwIconIndex: a standard one and an HD
    /// one. These match the dwIconID and dwHDIconID pair that CreatePubObj and SetPubObj take.
    /// </summary>
    uint CreateIcon(string szFilePath, uint dwIconIndex, ref uint dwIconID, ref uint dwHDIconID, ref string rError);

    /// <summary>
    /// Works from icon data in a string instead of a file and returns a single ID. bHDIconType says
    /// which of the two icon kinds that ID is.
    /// </summary>
    uint CreateIconFromData(string szIconData, uint dwIconSize, uint dwIconDimensions, bool bHDIconType, ref uint dwIconID, ref string rError);

    bool CreateNewFarm(string szName, bool bRestart, string rUsername, string rPassword, string peSession, ref string rError);

    /// <summary>
    /// The settings go in through xmlDocIn. The new ID comes back in dwID and the stored form in
    /// xmlDocOut. dwParentID and dwPrevious place the item in the publishing tree, and dwPrevious
    /// is ref so it can return adjusted.
    /// </summary>
    uint CreatePubObj(uint dwType, string szName, uint dwParentID, uint dwIconID, uint dwHDIconID, uint dwSiteID, XmlDocument xmlDocIn, ref uint dwPrevious, ref uint dwID, ref XmlDocument xmlDocOut, ref string rError);

    /// <summary>
    /// DecriptTemplatePassStr and EncryptTemplatePassStr are a pair for template passwords,
    /// separate from the inherited EncryptString and DecryptString. The encrypt side also reports
    /// the encoded length in enclength.
    /// </summary>
    bool DecriptTemplatePassStr(string stringtodec, bool unicode, ref string decstring);

    /// <summary>
    /// bLogOff defaults to true, so Disconnect() with no argument passes true.
    /// </summary>
    uint Disconnect(bool bLogOff = true);

    /// <summary>
    /// DoPromoteBroker and DoPromoteSite carry the same license fields as ActivateLicense (email,
    /// password, key, MAC address, activate flag), plus broker credentials and force, so a caller
    /// gathers those values once for either call.
    /// </summary>
    uint DoPromoteBroker(uint selectedObjID, string email, string pass, string licenseKey, string macAddress, bool activate, string brokerUsername, string brokerPassword, bool force, ref string rError);

    uint DoPromoteSite(uint siteID, uint brokerID, string email, string pass, string licenseKey, string macAddress, bool activate, string brokerUsername, string brokerPassword, bool force, ref string rError);
    uint GenerateCBAPIToken(uint serverID, ref string rError);

    /// <summary>
    /// The copy goes under dwParentID after dwPreviousID. Its ID and XML come back through
    /// dwNewPubID and xmlDocOut.
    /// </summary>
    uint DuplicatePubObj(uint dwID, uint dwParentID, uint dwPreviousID, ref uint dwNewPubID, ref XmlDocument xmlDocOut, ref string rError);

    /// <summary>
    /// siteId is a ulong here, as in SubscribeToEventGroups, ComputeVirtualRouterID and
    /// EnableHALBLog's neighbours that take ulong, while most members use uint. A uint site ID
    /// widens to ulong implicitly.
    /// </summary>
    uint InitializeHALB(ulong siteId, string deviceIP, string devicePassword, ref string errorMessage);

    bool EncryptTemplatePassStr(string stringtoenc, ref string encstring, ref uint enclength);

    /// <summary>Executes the command for RDS sessions.</summary>
    /// <param name="serverID">The server identifier.</param>
    /// <param name="siteID">The site identifier.</param>
    /// <param name="cmd">The command to execute.</param>
    /// <param name="sessProcID">The session or process identifier.</param>
    /// <param name="msgTitle">The message title.</param>
    /// <param name="msg">The message.</param>
    /// <param name="rError">The error.</param>
    /// <returns></returns>
    uint ExecRDSCmd(uint serverID, uint siteID, uint cmd, uint sessProcID, string msgTitle, string msg, ref string rError);

    /// <summary>Executes the command for Vdi sessions.</summary>
    /// <param name="serverID">The server identifier.</param>
    /// <param name="desktopID">The desktop identifier (VMID).</param>
    /// <param name="hostName">Name of the host.</param>
    /// <param name="siteID">The site identifier.</param>
    /// <param name="cmd">The command to execute.</param>
    /// <param name="processID">The process identifier.</param>
    /// <param name="msgTitle">The message title.</param>
    /// <param name="msg">The message.</param>
    /// <param name="rError">The error.</param>
    /// <returns></returns>
    uint ExecVDISessionCmd(uint serverID, string desktopID, string hostName, uint siteID, uint cmd, uint processID, string msgTitle, string msg, ref string rError);

    /// <summary>
    /// Export and Import share the smPath and flag pair. Only Export takes a timeout.
    /// </summary>
    uint Export(string smPath, int flag, uint timeout, ref string rError);

    /// <summary>
    /// GenerateSelfSignedCert, GenerateRequestCert and GenerateLetsEncryptCert share the subject
    /// fields (country, state, city, organisation, unit, email, common and alternate names). In
    /// each, siteId and id are ref, so the site used and the new certificate ID come back to the
    /// caller. Only the self-signed call takes expireInMonths, and only the request call takes a
    /// requestFile path.
    /// </summary>
    uint GenerateSelfSignedCert(string name, ref uint siteId, string description, uint usage, bool enabled, uint keySize, string countryCode, uint expireInMonths, string fullStateOrProvince, string city,
        string organisation, string organisationUnit, string email, string commonName, string alternateNames, ref uint id, ref string rError);

    uint GenerateRequestCert(string name, ref uint siteId, string description, uint usage, bool enabled, uint keySize, string countryCode, string fullStateOrProvince, string city,
        string organisation, string organisationUnit, string email, string commonName, string alternateNames, string requestFile, ref uint id, ref string rError);

    uint GenerateLetsEncryptCert(string name, ref uint siteId, string description, uint usage, bool enabled, uint keySize, string countryCode, string fullStateOrProvince, string city,
        string organisation, string organisationUnit, string email, string commonName, string alternateNames, ref uint id, ref string rError);

    /// <summary>
    /// Looks the admin up by SID and returns its ID in ObjID. With bLock true, the object is
    /// fetched under a lock.
    /// </summary>
    uint GetAdminObj(string SID, bool bLock, ref uint ObjID, ref XmlDocument xmlDoc, ref XmlDocument xmlAAdminDoc, ref string rError);

    /// <summary>
    /// agentTypesFilter limits the subscription on channelName to the listed agent type codes.
    /// </summary>
    uint SubscribeToEventGroups(string channelName, ulong siteID, EventGroups eventGroups, uint[] agentTypesFilter, ref string rError);

    uint GetAdminSessionEntries(ref XmlDocument xmlDoc, uint siteId, ref string rError);

    uint GetAgentDiagnostic(uint objType, string server, ref uint siteID, ref XmlDocument xmlDoc, ref string rError);

    /// <summary>
    /// append comes last, after rError, and has no default, so every caller must pass it
    /// explicitly.
    /// </summary>
    uint GetAgentLogFile(uint dwObjType, string serverName, string logPath, uint dwPort, bool bAllFiles, ref string rError, bool append);

    /// <summary>
    /// The ID returned in id is the key that GetCertObjByID, SetCertObj, InvokeCertCmd and
    /// RemoveCertObj take.
    /// </summary>
    uint GetCertObjByName(string name, ref uint siteId, bool bLock, ref uint id, ref XmlDocument xmlDoc, ref string rError);

    uint GetCertObjByID(uint id, bool bLock, ref XmlDocument xmlDoc, ref string rError);

    uint GetCurrentSiteId();

    /// <summary>
    /// With bLock true, the default object is locked. UnlockDefaultListObj, called with the same
    /// type and site, is the matching release.
    /// </summary>
    uint GetDefaultListObj(uint dwType, bool bLock, ref XmlDocument xmlDoc, ref XmlDocument xmlAdminDoc, ref uint dwSiteID, ref string rError);

    bool GetDefSettings(uint dwTableID, string szName, ref uint dwSiteID, ref XmlDocument xmlDoc, uint dwType, ref string rError);

    bool GetDefaultSettings(uint dwDefObjId, ref XmlDocument xmlDoc);

    /// <summary>
    /// Returns the table both as XML and as rawData, a native pointer. SetGenTable takes a rawData
    /// pointer by ref in the same way.
    /// </summary>
    uint GetGenTable(bool bLock, uint dwTableID, ref XmlDocument xmlDoc, ref uint dwSiteID, ref IntPtr rawData, ref string rError);

    bool GetIsLocalAuthenticated();

    uint GetSubscriptions(string email, string password, ref XmlDocument xmlDoc, ref string rError);

    uint GetLetsEncryptEULA(ref string rEULA, ref string rError);

    uint GetLicenseDetails(bool bUseCache, ref XmlDocument xmlDoc, ref string rError);

    /// <summary>
    /// When omitted, OnBehalfObjId defaults to 0 and bGetAzureStatus to false. siteID is ref so the
    /// object's site comes back to the caller.
    /// </summary>
    uint GetListObjByID(uint dwTableID, uint ObjID, bool bLock, ref XmlDocument xmlDoc, ref XmlDocument xmlAdminDoc, ref uint siteID, ref string rError, uint OnBehalfObjId = 0, bool bGetAzureStatus = false);

    /// <summary>
    /// Resolves a name to objID, siteID and XML. The returned objID is the key that LockObjByID,
    /// SetListObj and RemoveListObj take.
    /// </summary>
    uint GetListObjByName(uint dwTableID, string szName, bool bLock, ref uint siteID, ref XmlDocument xmlDoc, ref XmlDocument xmlAdminDoc, ref uint objID, ref string rError);

    uint GetListOfAdminObj(ref XmlDocument xmlDoc, ref XmlDocument xmlAdminDoc, ref string rError);

    uint GetListOfAppPackagesFromNetworkShare(string MSIXImagePath, ref XmlDocument xmlDoc, ref string rError);

    uint GetListOfAppPackageAvailVersions(uint SiteId, string AppPackageName, ref XmlDocument xmlDoc, ref string rError);

    uint GetListOfCertObj(uint siteId, ref XmlDocument xmlDoc, ref string rError);

    /// <summary>
    /// Lists a whole table. xmlAdminDoc is a second document filled next to xmlDoc, as in the
    /// single-object getters.
    /// </summary>
    uint GetListOfListObj(uint dwTableID, ref XmlDocument xmlDoc, ref XmlDocument xmlAdminDoc, ref uint siteID, ref string rError);

    uint GetListOfVirtualListObj(uint dwTableID, uint dwID, uint dwType, string rExtraParam, ref XmlDocument xmlDoc, ref uint siteID, ref string error);

    uint GetListOfPersHosts(ref uint SiteID, ref XmlDocument xmlDoc, ref string rError);

    uint GetListOfPubObj(uint parentID, string pubName, RASPubObject pubType, uint SiteId, bool bLock, ref XmlDocument xmlDoc, ref string rError);

    /// <summary>
    /// Each filter is a separate argument, and the result comes back as a JToken instead of an
    /// XmlDocument, unlike most getters here.
    /// </summary>
    uint GetListOfRDSessions(ref JToken jsonObject, uint siteId, uint source, uint serverId, string serverName, string hostId, string hostName, uint state, string user, string ip, uint themeId, uint groupId, uint appId, uint sessionType, uint sessionId, ref string rError);

    uint GetListOfStatuses(uint dwObjType, uint dwFlags, uint dwProviderId, ref XmlDocument xmlDoc, ref uint siteID, ref string rError);

    uint GetNewAdminObj(string szName, ref XmlDocument xmlDoc);

    /// <summary>
    /// Returns the name directly rather than a status. siteID is ref, so it may come back changed.
    /// </summary>
    string GetUniqueName(uint dwTableID, string szName, ref uint siteID);

    /// <summary>
    /// Fills xmlDoc with a new object's XML for the table. SaveNewListObject is the member that
    /// takes such an XmlDocument and returns the stored objID.
    /// </summary>
    uint GetNewListObject(uint dwTableID, string szName, ref uint dwSiteID, ref XmlDocument xmlDoc, uint dwType, ref string rError);

    uint GetNewPubObj(uint dwType, string szName, uint siteId, ref XmlDocument xmlDocOut);

    uint GetObjStatusByID(uint dwObjType, uint ObjID, uint dwFlags, string szVMID, ref XmlDocument xmlDoc, ref uint siteID, ref string rError);

    /// <summary>
    /// When omitted, bRetList defaults to false. objID is ref so the matching object's ID comes
    /// back to the caller.
    /// </summary>
    uint GetObjStatusByServerAndName(uint dwObjType, string szServer, string szName, uint dwFlags, ref uint siteID, ref XmlDocument xmlDoc, ref uint objID, ref string rError, bool bRetList = false);

    bool GetPermissionSettingsXML(ref XmlDocument xmlDoc);

    uint GetPubObjByID(uint dwID, RASPubObject objType, uint dwSiteID, bool bLock, ref XmlDocument xmlDoc, ref string rError);

    /// <summary>
    /// Writes the icon into iconFolderSavePath using iconExtension and reports the full file path
    /// in iconSavePath.
    /// </summary>
    uint GetPubObjIcon(uint dwPubObjID, uint dwFormat, uint dwIconSizeType, string iconFolderSavePath, string iconExtension, ref string iconSavePath, ref string rError);

    uint ComputeVirtualRouterID(ulong dwSiteID, ref uint virtualRouterID, ref string errorMessage);

    uint GetTemplateHostList(uint templateId, uint ProviderID, uint siteID, string persUserName, bool isHostOnly, ref XmlDocument xmlDoc, ref string rError);

    /// <summary> Gets the current instance file version.</summary>
    /// <returns></returns>
    string GetVersion();

    /// <summary>Gets the RAS server installation path from the Windows registry.</summary>
    /// <returns></returns>
    string GetRASServerInstallationPath();

    bool GetRemoteVersion(string server, ref string ver, ref string rError);

    /// <summary>
    /// Gets the RAS bin path.
    /// </summary>
    /// <returns></returns>
    string GetRASBinPath();

    uint Import(string smPath, int flag, ref string rError);

    uint ImportIDP(string smPath, bool bURL, ref XmlDocument xmlDoc, ref string rError);

    /// <summary>
    /// Reads the private key and the certificate from separate files. siteId and id are ref, as in
    /// the Generate*Cert calls.
    /// </summary>
    uint ImportCertificate(string name, ref uint siteId, string description, string privateKeyFilePath, string certificateKeyFilePath, uint usage, bool enabled, ref uint id, ref string rError);

    // the flag can be 0 or INSTALL_AGENT
    uint InstallAgent(uint siteId, uint providerId, InstallFlags flags, string username, string password, string vmId, ref string rError);

    uint InvokeCertCmd(uint id, uint cmd, uint reason, ref string rError);

    bool IsConnected();

    bool IsUserALocalAdmin(string username, string password);

    /// <summary>
    /// Opens the edit sequence that ApplySettings requires. UnlockTable, called with the same table
    /// and site, is the matching release.
    /// </summary>
    uint LockTable(uint dwTableID, uint dwSiteID, ref string rError);

    uint LogOffAdmin(uint sessionId, ref string rError);

    /// <summary>
    /// Forwards the specified log to the unmanaged logging.
    /// </summary>
    /// <param name="message">The message.</param>
    /// <param name="level">The message level.</param>
    void Log(string message, LogLevel level = LogLevel.Verbose);

    /// <summary>
    /// Moves dwID under dwParentID after dwPreviousID. CreatePubObj and DuplicatePubObj take the
    /// same parent and previous pair.
    /// </summary>
    uint MovePubObj(uint dwID, uint dwParentID, uint dwPreviousID, ref string rError);

    /// <summary>
    /// installFlags takes InstallFlags bits combined by OR, for example Install | AddFWRules
    /// (0x41). The RDS user SIDs travel together as one string.
    /// </summary>
    uint SaveNewHostObj(uint hostID, uint siteID, string desktopID, string computerName, InstallFlags installFlags, string szArrRDSUsersSIDs, string username, string password, ref string rError);

    uint PerformRASAgentOP(string serverName, uint siteID, string userName, string password, bool uninstall, bool isHost, uint hostID, string desktopID, ref string rError);

    uint RecreateHosts(uint tableId, uint siteID, uint hpId, ref string error);

    /// <summary>
    /// recreateAllHosts sits next to a single hostID and desktopID, so the call can target either
    /// one host or all hosts of the template version.
    /// </summary>
    uint RecreateVDITempHosts(uint tableId, uint ObjID, uint templateVersionID, uint hostID, uint siteID, string desktopID, bool recreateAllHosts, ref string rError);

    uint CreateNewVDITempHosts(uint tableId, uint ObjID, uint templateVersionID, uint hostID, uint siteID, uint noOfHostsToCreate, ref string rError);

    uint RegisterAccount(string firstName, string lastName, string email, string password, string locale, string companyName,
            string companyCountry, string companyState, string companyZip, string companyPhone, ref string rError);

    uint RemoveAdminObj(uint dwID, bool forceDelete, ref string rError);

    uint RemoveCertObj(uint objId, ref string rError);

    bool RemoveFarm(string szName, string rUsename, string rPassword, ref string rError);

    uint RemoveListObj(uint dwTableID, string szName, uint dwID, bool Uninstall, string AgentName, string UserName, string Password, ref string rError);

    uint RemovePersHostByID(uint hostID, string desktopID, uint SiteID, ref string rError);

    uint GetHALBLogFile(string deviceIP, string password, string logFilePath, ref string rError);

    uint RemovePubObj(uint dwID, ref string rError);

    uint RemoveHostObj(uint hostID, uint siteID, string desktopID, string computerName, bool install, string username, string password, bool clearAgentVersion, ref string rError);

    uint RemoveVDITemplateObj(uint tableId, uint dwID, bool bDeleteAllCreatedHosts, ref string rError);

    /// <summary>
    /// increment is a bool, not a MoveDirection value. It sets the direction of the change for
    /// selectedObjID relative to affectedObjID.
    /// </summary>
    uint ReorderObjectsPriority(uint selectedObjID, uint affectedObjID, uint tableID, uint siteID, bool increment, ref string rError);

    uint SaveNewAdminObj(string szName, XmlDocument xmlDoc, string szSID, uint dwAdmintype, ref uint objID, ref string rError);

    /// <summary>
    /// siteID and objID are ref outputs. installFlags and arrRDSUsersSIDs carry the same install
    /// choices as SaveNewHostObj.
    /// </summary>
    uint SaveNewListObject(uint dwTableID, string szName, XmlDocument xmlDoc, InstallFlags installFlags, string arrRDSUsersSIDs, string UserName, string Password, ref uint siteID, ref uint objID, ref string rError);

    uint SaveNewVDITemplateObject(uint tableId, string szName, XmlDocument xmlDoc, uint hostID, string desktopID, string ComputerName, string UserName, string Password, InstallFlags installFlags, ref uint siteID, ref uint objID, ref string rError);

    uint SendRASInvitations(string szRecipients, ref string rError);

    uint SendResetPasswordRequest(string email, ref string rError);

    /// <summary>
    /// Generate and apply a specific shared key type to the session.
    /// </summary>
    /// <param name="joinHashType">The shared key type that admin intend to generate.</param>
    /// <param name="hash">A hash that can be used to access shared resource.</param>
    /// <returns>returns true if the shared key is successfully generated and applied on the session; otherwise false. </returns>
    bool GenerateHash(JoinHashType joinHashType, out string hash);

    /// <summary>
    /// Takes a LogonType, whose aliases CoreAdmin and SDK1027 equal PowerShell (0x2) and WebConsole
    /// (0x8).
    /// </summary>
    uint SendTenantInvitationEmail(string email, string farmName, string registrationHash, string emailBody, LogonType logonType, ref string error);
    /// <summary>
    /// Sends  a support request.
    /// </summary>
    /// <param name="type"></param>
    /// <param name="name"></param>
    /// <param name="company"></param>
    /// <param name="subject"></param>
    /// <param name="message"></param>
    /// <param name="attachmentPath"></param>
    /// <param name="rError"></param>
    /// <returns></returns>
    uint SendSupportRequest(SupportType type, string name, string company, string subject, string message, string attachmentPath, ref string rError);

    uint SendTestMail(string szRecipients, ref string rError);

    /// <summary>
    /// Exchanges plain text through rDataIn and rDataOut instead of XmlDocument values, and has no
    /// error-text parameter.
    /// </summary>
    uint AddRemoveDefaults(uint action, uint dwTableID, string rDataIn, ref string rDataOut, uint dwFlags);

    uint SetAdminObj(uint ObjID, string szName, string szSID, uint dwAdminType, bool bEnabled, XmlDocument xmlDoc, ref string rError);

    uint SetAgentLogLevel(uint dwObjType, string serverName, uint dwLogLevel, uint durationSeconds, uint dwPort, ref string rError);

    uint SetCertObj(uint objId, string szName, XmlDocument xmlDoc, string publicKeyFile, string intermediateFile, ref string rError);

    /// <summary>
    /// Writes the default object for a type and site. GetDefaultListObj with bLock true is the call
    /// that reads it under a lock first.
    /// </summary>
    uint SetDefaultListObj(uint dwType, uint dwSiteID, XmlDocument xmlDoc, ref string rError);

    /// <summary>
    /// Sets the generic table.
    /// </summary>
    /// <param name="dwTableID">The DW table identifier.</param>
    /// <param name="dwSiteID">The DW site identifier.</param>
    /// <param name="xmlDoc">The XML document.</param>    /// <param name="rawdata">The raw data.</param>
    /// <param name="rError">The error.</param>
    /// <returns></returns>
    uint SetGenTable(uint dwTableID, uint dwSiteID, XmlDocument xmlDoc, ref IntPtr rawdata, ref string rError);

    uint SetListObj(uint dwTableID, uint ObjID, uint siteID, string szName, uint flags, XmlDocument xmlDoc, ref string rError);

    /// <summary>
    /// flags can take UpdateDetailInfoFlags bits, whose summary names this update. For example,
    /// MarkForDelete is 0x20000000 and ORs with other bits without overlap.
    /// </summary>
    uint SetListObjWithUninstall(uint tableID, uint objID, uint siteID, string name, uint flags, XmlDocument xmlDoc, bool uninstall, string username, string password, ref string rError);

    uint SetPersHost(uint hostID, string desktopID, uint SiteID, string userName, string sid, string device, ref string rError);

    uint SetPubObj(uint dwObjID, uint dwSiteID, uint dwPubType, string szPubName, uint dwIconID, uint dwHDIconID, XmlDocument xmlDoc, ref string rError);

    uint SetVDITemplateObj(uint tableId, uint ObjID, uint siteID, string szName, uint flags, XmlDocument xmlDoc, ref string rError);

    void Shutdown();

    uint SortPubObj(uint dwID, ref string rError);
    /// <summary>
    /// Takes a full client description (user, device, OS, private and public IPs, hardware ID,
    /// gateway, theme) and returns the result as text in rData.
    /// </summary>
    uint PubEffectiveAccess(uint siteId, string username, string deviceName, uint deviceOS, string privateIP, string publicIP, string hardwareId, string gatewayIP, uint themeId, ref string rData, ref string rError);

    /// <summary>
    /// Three bools control this call: forceStopUpdateHosts, enterMaintenance and createVersion. All
    /// three must be passed, since none has a default.
    /// </summary>
    uint ToggleVDITempMaintenanceMode(uint tableId, uint ObjID, uint templateVersionId, uint siteID, bool forceStopUpdateHosts, bool enterMaintenance, bool createVersion, ref string rError);

    uint UnlockDefaultListObj(uint dwType, uint dwSiteID, ref string rError);

    /// <summary>
    /// LockObjByID and UnlockObjByID form a pair on the same table and object IDs.
    /// </summary>
    uint LockObjByID(uint dwTableID, uint ObjID, ref string rError);

    uint UnlockObjByID(uint dwTableID, uint ObjID, ref string rError);

    uint UnlockTable(uint dwTableID, uint dwSiteID, ref string rError);

    uint UpdateRDSHostPoolMember(uint ObjID, uint siteID, bool bRemoveMembers, XmlDocument xmlDoc, ref string rError);

    /// <summary>
    /// UploadFiles and UploadFontFiles take the same three strings. DownloadFiles handles one file
    /// and takes deleteAfterDownload.
    /// </summary>
    uint UploadFiles(string FileNames, string LocalPaths, string RemotePaths, ref string rError);
    uint UploadFontFiles(string FileNames, string LocalPaths, string RemotePaths, ref string rError);

    uint DownloadFiles(string FileName, string LocalPath, string RemotePath, bool deleteAfterDownload, ref string rError);

    bool ValidSSLFiles(string szCertificateFile, string szPrivateKeyFiles, ref string rError);

    uint VDIControlHost(string Id, uint ProviderID, uint siteID, uint VMAction, ref string rError);

    /// <summary>
    /// Takes a raw uint level and an error code, unlike Log, which takes a LogLevel and defaults to
    /// Verbose.
    /// </summary>
    void WriteNativeLog(uint dwLogLevel, uint dwErrCode, string logMsg);

    /// <summary>
    /// GroupId is ref and comes back set alongside the status.
    /// </summary>
    uint GetHostPoolIdForRDS(uint Id, ref uint GroupId, ref string rError);

    /// <summary>
    /// Gets the delegate mask for type.
    /// </summary>
    /// <param name="permType">Type of the perm.</param>
    /// <param name="delegateMask">The delegate mask.</param>
    /// <param name="objPermMask">The object perm mask.</param>
    /// <returns></returns>
    bool GetDelegateMasksForType(uint permType, ref uint delegateMask, ref uint objPermMask);

    uint GetAutoEnabledForPermissions(uint dwPermission);

    /// <summary>
    /// GetPermObj and SetPermObj exchange an admin's permissions as XML, both keyed by dwAdminID.
    /// </summary>
    uint GetPermObj(uint dwAdminID, ref XmlDocument xmlDoc, ref string rError);

    uint SetPermObj(uint dwAdminID, XmlDocument xmlDoc, ref string rError);

    /// <summary>
    /// Returns only a status and has no error-text parameter.
    /// </summary>
    uint ValidateLDAP(string account, string type);

    uint VerifyADSettings(uint siteID, uint agentID, CAType caType, string caServer, string eaUser, string eaPW, string nlaUser, string nlaPW, string accessKeyId, string secretAccessKey, string region, ref string rError);

    /// <summary>
    /// rError comes before xmlDoc here, the reverse of most getters.
    /// </summary>
    uint ValidateMFAADAccess(uint siteID, string adAttribute, string UPN, ref string rError, ref XmlDocument xmlDoc);

    uint GetCurrentAdminSettings(ref string data);

    uint InvokeClearSessionsIDCache();

    uint GetLicenseUsage(ref XmlDocument xmlDoc);

    /// <summary>
    /// Gets the work area image path.
    /// </summary>
    /// <param name="workAreaImagePath">The work area image folder path.</param>
    /// <param name="imageId">The image identifier.</param>
    /// <param name="png">The image format PNG provides better result then JPG, but more disk space consuming.</param>
    /// <param name="rError">The error.</param>
    /// <returns></returns>
    uint GetWorkAreaImagePath(ref string workAreaImagePath, uint imageId, bool png, ref string rError);

    uint GetDevicesInfo(uint siteId, uint timeout, ref XmlDocument xmlDoc, ref string rError);

    uint GetConnectionInfo(bool refresh, ref XmlDocument xmlDoc);

    /// <summary>
    /// The addresses come back as one string in IPs. IPVersion selects the address family to
    /// resolve.
    /// </summary>
    uint ResolveDNS(uint siteId, string ServerName, uint IPVersion, ref string IPs, ref string rError);

    uint ResolveFQDN(uint siteId, string ServerName, ref string FQDN, ref string rError);

    uint GetADLocations(uint siteId, ADLocationType adLocationType, string Location, ref XmlDocument xmlDoc, ref string rError);

    /// <summary>
    /// Combines a location with attribute and filter flags, name and SID filters, and exactMatch to
    /// choose the objects returned in xmlDoc.
    /// </summary>
    uint GetADObjects(uint siteId, string location, ADAttributeFlags attributes, ADFilterFlags filters, string nameFilter, string SIDFilter, bool exactMatch, ref XmlDocument xmlDoc, ref string rError);

    /// <summary>
    /// Gets a list of installed apps on the provided server.
    /// </summary>
    /// <param name="siteId"></param>
    /// <param name="serverIDList">A comma seperated list of rds host identifiers</param>
    /// <param name="xmlDoc"></param>
    /// <param name="rError"></param>
    /// <returns></returns>
    uint GetInstalledApps(uint siteId, string serverIDList, ref XmlDocument xmlDoc, ref string rError);

    /// <summary>
    /// Adds apps found through pubFromIds under parentID after previousID. enableMode is a
    /// PubResourceEnabledMode (Disabled 0, Enabled 1, Maintenance 2), and xmlMaintenanceDoc is a
    /// second output document.
    /// </summary>
    uint AddNewInstalledApps(uint siteId, uint parentID, uint previousID, PublishFrom publishFrom, uint[] pubFromIds, ref XmlDocument xmlDoc, PubResourceEnabledMode enableMode, ref XmlDocument xmlMaintenanceDoc, ref string rError);

    uint UnInitializeHALBDevice(string deviceIP, string devicePassword, ref string errorMessage);
    /// <summary>
    /// Returns only a bool and has no error text.
    /// </summary>
    bool ZipFolder(string szFolderPath);
    uint EnableHALBLog(uint siteId, uint deviceId, bool enable, ref string errorMessage);
    /// <summary>
    /// JoinTenantBroker takes a siteId and hash key. UnjoinTenantBroker and GetJoinedBrokerStatus
    /// cover the reverse step and the status query.
    /// </summary>
    uint JoinTenantBroker(uint siteId, string HashKey, string TenantBroker, string TenantName, string PublicDomainAdresses, ref string rError);
    uint UnjoinTenantBroker(uint siteId, uint dwType, ref string error);
    uint GetJoinedBrokerStatus(ref XmlDocument xmlDoc, ref uint siteID, ref string rError);

    /// <summary>
    /// NewAVDHost adds numberOfHosts hosts to hostPoolID. RemoveAVDHost and GetAVDHost address one
    /// host by its string ID.
    /// </summary>
    uint NewAVDHost(string azureID, uint siteID, uint hostPoolID, uint numberOfHosts, ref string rError);

    uint RemoveAVDHost(string hostID, uint siteID, uint hostPoolID, uint providerID, ref string rError);

    uint GetAVDHost(string hostID, uint providerID, ref XmlDocument xmlDoc, ref string rError);

    uint GetAVDPredefinedImages(ref XmlDocument xmlDoc, ref string rError);

    uint GetAVDVMImageGenericObj(uint dwRequestType, uint dwProviderId, uint dwSiteId, string rLocation, string rPublisher, string rOffer, string rSKU, ref XmlDocument xmlDoc, ref string error);

    uint GetAVDGalleryList(uint dwProviderId, uint dwSiteId, ref XmlDocument xmlDoc, ref string error);

    uint GetAVDGalleryImageList(uint dwProviderId, uint dwSiteId, string rName, string rResourceGroup, ref XmlDocument xmlDoc, ref string error);

    uint GetHostList(string vmID, uint ProviderID, uint siteID, string persUserName, bool isHostOnly, uint type, ref XmlDocument xmlDoc, ref string rError);

    /// <summary>
    /// The power state comes back as a raw uint in powerState.
    /// </summary>
    uint GetGuestPowerState(uint siteId, uint providerId, string desktopId, ref uint powerState, ref string error);

    /// <summary>
    /// Takes a primary and a backup server, port, mode, timeout, retries, password encoding and the
    /// message-authenticator switch. The bool return is the outcome, with details in xmlDoc and
    /// error.
    /// </summary>
    bool MFACheckConnection(string szServer, string szBackupServer, uint dwPort, bool bIsSerialMode, uint dwTimeout, uint dwRetries, RASAdminEngine.Core.OutputModels.MFA.PasswordEncoding dwPwdEncoding, bool bEnforceMessageAuthenticator, ref XmlDocument xmlDoc, ref string error);

    uint ProviderCheckCredentials(uint dwProviderId, bool bCostInsights, ref string error);

    uint Repair(uint tableId, uint id, string azureId, uint hostPoolId, uint providerId, uint siteId, ref string rError);

    uint RetryLastAction(uint templateId, uint providerId, uint templateType, uint siteId, ref string rError);

    uint StopOptimization(uint providerId, string hostId, ref string rError);

    uint RetryAppPackageStaging(uint siteId, uint hostId, string packageName, ref string rError);

    uint TestDetectClientIPFromServiceURL(string serviceURL, ref string ip, ref string error);

    /// <summary>
    /// Gets the performance monitor URL.
    /// </summary>
    /// <param name="isLightTheme"><c>true</c> if this instance is light theme; otherwise, <c>false</c>.</param>
    /// <param name="url">The URL.</param>
    /// <param name="rError">The error.</param>
    /// <returns></returns>
    bool GetPerformanceMonitorURL(bool isLightTheme, ref string url, ref string rError);
    /// <summary>
    /// GetThemeCustomImage lists the images for a site. Rename, delete and file retrieval then act
    /// on an image id, and GetThemeCustomImageFile writes into dirPath and returns the path in
    /// filePath.
    /// </summary>
    uint GetThemeCustomImage(uint siteId, ref XmlDocument xmlDoc, ref string rError);
    uint CreateThemeCustomImage(string name, uint format, uint siteId, string filePath, ref string rError);
    uint RenameThemeCustomImageName(uint id, string newName, ref string rError);
    uint DeleteThemeCustomImage(uint id, ref string rError);
    uint GetThemeCustomImageFile(uint id, string dirPath, ref string filePath, ref string rError);

    /// <summary>
    /// Get the MAC address of the machine that has the given hostname or IP address. Uses Nbtstat.exe program.
    /// </summary>
    /// <param name="HostName">specify the hostname of the machine.</param>
    /// <param name="IP">specify the IP address of the machine.</param>
    /// <param name="MACAddress">output - the MAC address of the machine that has the given hostname or IP address.</param>
    /// <param name="rError">The error.</param>
    /// <returns></returns>
    uint GetMACAddress(string HostName, string IP, ref string MACAddress, ref string rError);
    /// <summary>
    /// Whether the ProviderType can support linked clone or not.
    /// </summary>
    /// <param name="ProviderType">the provider type</param>
    /// <returns></returns>
    public bool IsLinkedCloneSupported(uint ProviderType);
    /// <summary>
    /// Whether the ProviderType can support template or not.
    /// </summary>
    /// <param name="ProviderType">the provider type</param>
    /// <returns></returns>
    public bool IsTemplateSupported(uint ProviderType);

    /// <summary>
    /// Gets AWS Subnet list on a specific provisioning Template
    /// </summary>
    /// <param name="dwTemplateId"></param>
    /// <param name="dwTemplateType"></param>
    /// <param name="dwSiteId"></param>
    /// <param name="xmlDoc"></param>
    /// <param name="error"></param>
    /// <returns></returns>
    uint GetAWSSubnets(uint dwTemplateId, uint dwTemplateType, uint dwSiteId, ref XmlDocument xmlDoc, ref string error);

    uint MoveAdminToGroup(uint dwId, uint dwGroupId, bool bKeepGroupPermissions, ref string rError);

    uint EnablePrintingScanning(uint tableId, uint id, uint type, bool enable, ref string rError);

    /// <summary>
    /// Datastores can be listed either by provider or by template, and the template form also needs
    /// the template type.
    /// </summary>
    uint GetVCenterDatastoresByProviderId(uint providerId, uint dwSiteId, ref XmlDocument xmlDoc, ref string rError);

    uint GetVCenterDatastoresByTemplateId(uint dwTemplateId, uint dwTemplateType, uint dwSiteId, ref XmlDocument xmlDoc, ref string rError);
}
