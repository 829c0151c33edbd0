// Stand-in for RemoteSettings.dll, the RAS farm's native API: the entry points that reach machines or
// services outside this one (agents, hypervisors, clouds, AD, mail, HALB devices, the licensing site) or that
// no job of the farm stand-in answers yet. Each one exists, so every DllImport of the engine resolves, and
// refuses: failure code, error text, and well-formed XML in any UnicodeBuffer it fills.
#include "RemoteSettings.h"

static std::string Unavailable(const char* name)
{
    return std::string(name) + " is not available: the farm on this machine cannot reach the machine or service it needs.";
}

RS_EXPORT BOOL Sett_CreateNewFarm(LPCWSTR szName, BOOL Restart, LPCWSTR username, LPCWSTR password, LPCWSTR peSession, char16_t** szError)
{
    const std::string msg = Unavailable("Sett_CreateNewFarm");
    SetOut(szError, msg);
    return 0;
}

RS_EXPORT BOOL Sett_RemoveFarm(uint64_t hRemConn, LPCWSTR szName, LPCWSTR username, LPCWSTR password, char16_t** szError)
{
    const std::string msg = Unavailable("Sett_RemoveFarm");
    SetOut(szError, msg);
    return 0;
}

RS_EXPORT uint32_t Sett_GetListOfVirtualListObj(uint64_t hRemConn, uint32_t dwTableID, uint32_t siteID, uint32_t dwID, uint32_t dwType, LPCWSTR szExtraParam, char16_t** szData, char16_t** szError)
{
    const std::string msg = Unavailable("Sett_GetListOfVirtualListObj");
    SetOut(szError, msg);
    return RS_Generic;
}

RS_EXPORT uint32_t Sett_GetDevicesInfo(uint64_t hRemConn, uint32_t dwSiteID, uint32_t dwTimeout, char16_t** szData, char16_t** szError)
{
    const std::string msg = Unavailable("Sett_GetDevicesInfo");
    SetOut(szError, msg);
    return RS_Generic;
}

RS_EXPORT uint32_t Sett_SendTestMail(uint64_t hRemConn, LPCWSTR szRecipients, char16_t** szError)
{
    const std::string msg = Unavailable("Sett_SendTestMail");
    SetOut(szError, msg);
    return RS_Generic;
}

RS_EXPORT uint32_t Sett_SendRASInvitations(uint64_t hRemConn, LPCWSTR szRecipients, char16_t** szError)
{
    const std::string msg = Unavailable("Sett_SendRASInvitations");
    SetOut(szError, msg);
    return RS_Generic;
}

RS_EXPORT uint32_t Sett_PerformRASAgentOP(uint64_t hRemConn, LPCWSTR szName, uint32_t dwSiteID, uint32_t dwHostID, LPCWSTR szGuestID, LPCWSTR username, LPCWSTR password, BOOL bUninstall, BOOL bIsGuest, char16_t** szError)
{
    const std::string msg = Unavailable("Sett_PerformRASAgentOP");
    SetOut(szError, msg);
    return RS_Generic;
}

RS_EXPORT BOOL Sett_IsOSSupported(uint32_t dwObjType, const uint8_t* osVer)
{
    return 0;
}

RS_EXPORT uint32_t Sett_GenerateLetsEncryptCertificate(uint64_t hRemConn, LPCWSTR szName, uint32_t dwSiteId, LPCWSTR szDescription, uint32_t dwUsage, BOOL bEnabled, uint32_t dwKeySize, LPCWSTR szCountryCode, LPCWSTR szFullStateOrProvince, LPCWSTR szCity, LPCWSTR szOrganisation, LPCWSTR szOrganisationUnit, LPCWSTR szEmail, LPCWSTR szCommonName, LPCWSTR szAlternateName, uint32_t* dwId, char16_t** szError)
{
    const std::string msg = Unavailable("Sett_GenerateLetsEncryptCertificate");
    SetOut(szError, msg);
    return RS_Generic;
}

RS_EXPORT uint32_t Sett_InvokeCertCmd(uint64_t hRemConn, uint32_t dwId, uint32_t dwCmd, uint32_t dwReason, char16_t** szError)
{
    const std::string msg = Unavailable("Sett_InvokeCertCmd");
    SetOut(szError, msg);
    return RS_Generic;
}

RS_EXPORT uint32_t Sett_GetLetsEncryptEULA(uint64_t hRemConn, UnicodeBuffer* eula, UnicodeBuffer* error)
{
    const std::string msg = Unavailable("Sett_GetLetsEncryptEULA");
    SetBuf(eula, "<RootXML/>");
    SetBuf(error, msg);
    return RS_Generic;
}

RS_EXPORT uint32_t Sett_UploadFiles(uint64_t hRemConn, LPCWSTR szFileNames, LPCWSTR szLocalPaths, LPCWSTR szRemotePaths, char16_t** szError)
{
    const std::string msg = Unavailable("Sett_UploadFiles");
    SetOut(szError, msg);
    return RS_Generic;
}

RS_EXPORT uint32_t Sett_UploadFontFiles(uint64_t hRemConn, LPCWSTR szFileNames, LPCWSTR szLocalPaths, LPCWSTR szRemotePaths, char16_t** szError)
{
    const std::string msg = Unavailable("Sett_UploadFontFiles");
    SetOut(szError, msg);
    return RS_Generic;
}

RS_EXPORT uint32_t Sett_DownloadFiles(uint64_t hRemConn, LPCWSTR szFileName, LPCWSTR szLocalPath, LPCWSTR szRemotePath, BOOL bDeleteAfterDownload, char16_t** szError)
{
    const std::string msg = Unavailable("Sett_DownloadFiles");
    SetOut(szError, msg);
    return RS_Generic;
}

RS_EXPORT uint32_t Sett_SendResetPasswordRequest(uint64_t hRemConn, LPCWSTR szEmail, char16_t** szError)
{
    const std::string msg = Unavailable("Sett_SendResetPasswordRequest");
    SetOut(szError, msg);
    return RS_Generic;
}

RS_EXPORT uint32_t Sett_RegisterAccount(uint64_t hRemConn, LPCWSTR szFirstName, LPCWSTR szLastName, LPCWSTR szEmail, LPCWSTR szPassword, LPCWSTR szLocale, LPCWSTR szCompanyName, LPCWSTR szCompanyCountry, LPCWSTR szCompanyState, LPCWSTR szCompanyZipCode, LPCWSTR szBusinessPhone, char16_t** szError)
{
    const std::string msg = Unavailable("Sett_RegisterAccount");
    SetOut(szError, msg);
    return RS_Generic;
}

RS_EXPORT uint32_t Sett_GetTemplateGuestList(uint64_t hRemConn, uint32_t dwTemplateID, uint32_t dwProviderID, LPCWSTR szPersUserName, uint32_t dwSiteID, BOOL bIsDesktopOnly, UnicodeBuffer* templateGuestList, UnicodeBuffer* error)
{
    const std::string msg = Unavailable("Sett_GetTemplateGuestList");
    SetBuf(templateGuestList, "<RootXML/>");
    SetBuf(error, msg);
    return RS_Generic;
}

RS_EXPORT uint32_t Sett_VDIControlGuest(uint64_t hRemConn, LPCWSTR szVMID, uint32_t dwProviderID, uint32_t dwSiteID, uint32_t dwVMAction, char16_t** szError)
{
    const std::string msg = Unavailable("Sett_VDIControlGuest");
    SetOut(szError, msg);
    return RS_Generic;
}

RS_EXPORT uint32_t Sett_SaveNewVDIGuestObj(uint64_t hRemConn, uint32_t dwHostID, uint32_t dwSiteID, LPCWSTR szGuestID, LPCWSTR szComputerName, int32_t installFlags, LPCWSTR szArrRDSUsersSIDs, LPCWSTR szUsername, LPCWSTR szPassword, char16_t** szError)
{
    const std::string msg = Unavailable("Sett_SaveNewVDIGuestObj");
    SetOut(szError, msg);
    return RS_Generic;
}

RS_EXPORT uint32_t Sett_RemoveVDIGuestObj(uint64_t hRemConn, uint32_t dwHostID, uint32_t dwSiteID, LPCWSTR szGuestID, LPCWSTR szComputerName, BOOL bUninstall, LPCWSTR szUsername, LPCWSTR szPassword, BOOL bClearAgentVersion, char16_t** szError)
{
    const std::string msg = Unavailable("Sett_RemoveVDIGuestObj");
    SetOut(szError, msg);
    return RS_Generic;
}

RS_EXPORT uint32_t Sett_SaveNewVDITemplateObj(uint64_t hRemConn, uint32_t dwTableID, LPCWSTR szName, LPCWSTR szData, uint32_t dwHostID, uint32_t dwSiteID, LPCWSTR szGuestID, LPCWSTR szComputerName, LPCWSTR szUsername, LPCWSTR szPassword, int32_t installFlags, uint32_t* dwID, char16_t** szError)
{
    const std::string msg = Unavailable("Sett_SaveNewVDITemplateObj");
    SetOut(szError, msg);
    return RS_Generic;
}

RS_EXPORT uint32_t Sett_RemoveVDITemplateObj(uint64_t hRemConn, uint32_t dwTableID, uint32_t dwID, BOOL bDeleteAllCreatedGuests, char16_t** szError)
{
    const std::string msg = Unavailable("Sett_RemoveVDITemplateObj");
    SetOut(szError, msg);
    return RS_Generic;
}

RS_EXPORT uint32_t Sett_RecreateVDITemplateGuests(uint64_t hRemConn, uint32_t dwHostID, uint32_t dwTemplateID, uint32_t dwTemplateVersionID, uint32_t dwSiteID, LPCWSTR szGuestID, BOOL bRecreateAllGuests, char16_t** szError)
{
    const std::string msg = Unavailable("Sett_RecreateVDITemplateGuests");
    SetOut(szError, msg);
    return RS_Generic;
}

RS_EXPORT uint32_t Sett_CreateNewVDITemplateGuests(uint64_t hRemConn, uint32_t dwHostID, uint32_t dwTemplateID, uint32_t dwTemplateVersionID, uint32_t dwSiteID, uint32_t dwNoOfGuestsToCreate, char16_t** szError)
{
    const std::string msg = Unavailable("Sett_CreateNewVDITemplateGuests");
    SetOut(szError, msg);
    return RS_Generic;
}

RS_EXPORT uint32_t Sett_ExecuteRDSCommand(uint64_t hRemConn, uint32_t dwServerID, uint32_t dwSiteID, uint32_t dwCmd, uint32_t dwID, LPCWSTR rData, LPCWSTR rDataEx, char16_t** szError)
{
    const std::string msg = Unavailable("Sett_ExecuteRDSCommand");
    SetOut(szError, msg);
    return RS_Generic;
}

RS_EXPORT uint32_t Sett_ExecuteVDISessionCommand(uint64_t hRemConn, uint32_t dwServerID, LPCWSTR szGuestID, LPCWSTR szGuestName, uint32_t dwSiteID, uint32_t dwCmd, uint32_t processID, LPCWSTR szMsgTitle, LPCWSTR szMsg, char16_t** szError)
{
    const std::string msg = Unavailable("Sett_ExecuteVDISessionCommand");
    SetOut(szError, msg);
    return RS_Generic;
}

RS_EXPORT uint32_t Sett_GenerateCBAPIToken(uint64_t hRemConn, uint32_t dwServerID, char16_t** szError)
{
    const std::string msg = Unavailable("Sett_GenerateCBAPIToken");
    SetOut(szError, msg);
    return RS_Generic;
}

RS_EXPORT uint32_t Sett_SendTenantInvitationEmail(uint64_t hRemConn, LPCWSTR szEmail, LPCWSTR szFarmName, LPCWSTR szRegistrationHash, LPCWSTR szEmailBody, LPCWSTR szLogonType, char16_t** szError)
{
    const std::string msg = Unavailable("Sett_SendTenantInvitationEmail");
    SetOut(szError, msg);
    return RS_Generic;
}

RS_EXPORT uint32_t Sett_SendSupportRequest(uint64_t hRemConn, uint32_t dwSupportType, LPCWSTR szName, LPCWSTR szCompany, LPCWSTR szSubject, LPCWSTR szMsg, LPCWSTR szSaveZipPath, char16_t** szError)
{
    const std::string msg = Unavailable("Sett_SendSupportRequest");
    SetOut(szError, msg);
    return RS_Generic;
}

RS_EXPORT uint32_t Sett_VerifyADSettings(uint64_t hRemConn, uint32_t dwSiteID, uint32_t dwAgentID, uint32_t caType, LPCWSTR szCAServer, LPCWSTR szEAUser, LPCWSTR szEAPW, LPCWSTR szNLAUser, LPCWSTR szNLAPW, LPCWSTR szAccessKeyId, LPCWSTR szSecretAccessKey, LPCWSTR szRegion, char16_t** szError)
{
    const std::string msg = Unavailable("Sett_VerifyADSettings");
    SetOut(szError, msg);
    return RS_Generic;
}

RS_EXPORT uint32_t Sett_ValidateMFAADAccess(uint64_t hRemConn, uint32_t dwSiteID, LPCWSTR adAttribute, LPCWSTR UPN, char16_t** szData, char16_t** szError)
{
    const std::string msg = Unavailable("Sett_ValidateMFAADAccess");
    SetOut(szError, msg);
    return RS_Generic;
}

RS_EXPORT uint32_t Sett_CheckProviderCredentials(uint64_t hRemCon, uint32_t dwProviderId, BOOL bCostInsights, char16_t** szError)
{
    const std::string msg = Unavailable("Sett_CheckProviderCredentials");
    SetOut(szError, msg);
    return RS_Generic;
}

RS_EXPORT uint32_t Sett_ValidateLDAP(LPCWSTR szAccount, LPCWSTR szType)
{
    return RS_Generic;
}

RS_EXPORT uint32_t Sett_GetLastErrorCode(uint32_t dwErrorCodeType)
{
    return RS_Generic;
}

RS_EXPORT uint32_t Sett_GetLastAgentState(uint32_t dwAgentStateType)
{
    return RS_Generic;
}

RS_EXPORT uint32_t Sett_GetLatestProviderVersion(uint32_t dwProviderType)
{
    return RS_Generic;
}

RS_EXPORT BOOL Sett_ValidateNotifScriptArgs(LPCWSTR allArgs)
{
    return 0;
}

RS_EXPORT uint32_t Sett_GetRdpErrorMessage(int64_t discReason, BOOL bSAMLSession, char16_t** szMsg)
{
    return RS_Generic;
}

RS_EXPORT uint32_t Sett_RecreateHosts(uint64_t hRemConn, uint32_t dwTableID, uint32_t dwSiteID, uint32_t dwHostPoolID, char16_t** szError)
{
    const std::string msg = Unavailable("Sett_RecreateHosts");
    SetOut(szError, msg);
    return RS_Generic;
}

RS_EXPORT uint32_t Sett_CreateAndAddHostsToHostPool(uint64_t hRemConn, uint32_t dwTableID, LPCWSTR rHostPoolName, uint32_t dwSiteID, uint32_t dwHostPoolID, uint32_t dwNoOfHostsToCreate, char16_t** szError)
{
    const std::string msg = Unavailable("Sett_CreateAndAddHostsToHostPool");
    SetOut(szError, msg);
    return RS_Generic;
}

RS_EXPORT uint32_t Sett_InstallAgent(uint64_t hRemConn, uint32_t dwSiteId, uint32_t dwProviderId, int32_t installFlags, LPCWSTR szUsername, LPCWSTR szPassword, LPCWSTR rVMID, char16_t** szError)
{
    const std::string msg = Unavailable("Sett_InstallAgent");
    SetOut(szError, msg);
    return RS_Generic;
}

RS_EXPORT uint32_t Admin_ResolveDNS(uint64_t hRemConn, LPCWSTR szName, uint32_t dwVersion, uint32_t dwSiteID, char16_t** szData, char16_t** szError)
{
    const std::string msg = Unavailable("Admin_ResolveDNS");
    SetOut(szError, msg);
    return RS_Generic;
}

RS_EXPORT uint32_t Admin_ResolveFQDN(uint64_t hRemConn, LPCWSTR szServer, uint32_t dwSiteID, char16_t** szData, char16_t** szError)
{
    const std::string msg = Unavailable("Admin_ResolveFQDN");
    SetOut(szError, msg);
    return RS_Generic;
}

RS_EXPORT uint32_t Admin_GetADLocations(uint64_t hRemConn, uint32_t dwSiteID, uint32_t adLocType, LPCWSTR szLocation, char16_t** szData, char16_t** szError)
{
    const std::string msg = Unavailable("Admin_GetADLocations");
    SetOut(szError, msg);
    return RS_Generic;
}

RS_EXPORT uint32_t Admin_GetInstalledApps(uint64_t hRemConn, uint32_t dwSiteID, LPCWSTR szServerIDList, UnicodeBuffer* installedApps, UnicodeBuffer* error)
{
    const std::string msg = Unavailable("Admin_GetInstalledApps");
    SetBuf(installedApps, "<RootXML/>");
    SetBuf(error, msg);
    return RS_Generic;
}

RS_EXPORT uint32_t Admin_NewInstalledApps(uint64_t hRemConn, uint32_t dwSiteID, LPCWSTR szXML, uint32_t publishType, uint32_t dwParentID, uint32_t dwPreviousID, const uint32_t* pubFromIds, int64_t countPubFromIds, uint32_t dwEnableMode, LPCWSTR szMaintenanceMsgs, char16_t** szError)
{
    const std::string msg = Unavailable("Admin_NewInstalledApps");
    SetOut(szError, msg);
    return RS_Generic;
}

RS_EXPORT uint32_t Admin_SubscribeToEventGroups(uint64_t hRemConn, LPCWSTR channelName, uint64_t dwSiteID, int32_t eventGroups, const uint32_t* agentTypesFilter, uint64_t countAgentTypesFilter, char16_t** szError)
{
    const std::string msg = Unavailable("Admin_SubscribeToEventGroups");
    SetOut(szError, msg);
    return RS_Generic;
}

RS_EXPORT uint32_t Sett_JoinTenantBroker(uint64_t hRemConn, uint32_t dwSiteID, LPCWSTR rHashKey, LPCWSTR szTenantBroker, LPCWSTR szTenantName, LPCWSTR szPublicDomainAddress, char16_t** szError)
{
    const std::string msg = Unavailable("Sett_JoinTenantBroker");
    SetOut(szError, msg);
    return RS_Generic;
}

RS_EXPORT uint32_t Sett_UnjoinTenantBroker(uint64_t hRemConn, uint32_t dwSiteID, uint32_t dwType, char16_t** szError)
{
    const std::string msg = Unavailable("Sett_UnjoinTenantBroker");
    SetOut(szError, msg);
    return RS_Generic;
}

RS_EXPORT BOOL Sett_CheckConnectionMFA(LPCWSTR szServer, LPCWSTR szBackupServer, uint32_t dwPort, BOOL bIsSerialMode, uint32_t dwTimeout, uint32_t dwRetries, uint32_t dwPwdEncoding, BOOL bEnforceMessageAuthenticator, char16_t** szError)
{
    const std::string msg = Unavailable("Sett_CheckConnectionMFA");
    SetOut(szError, msg);
    return 0;
}

RS_EXPORT uint32_t Sett_UnInitializeHALBDevice(uint64_t hRemConnHandle, LPCWSTR deviceIP, LPCWSTR devicePassword, char16_t** szError)
{
    const std::string msg = Unavailable("Sett_UnInitializeHALBDevice");
    SetOut(szError, msg);
    return RS_Generic;
}

RS_EXPORT uint32_t Sett_RetrieveHALBDeviceLog(uint64_t hRemConn, LPCWSTR deviceIP, LPCWSTR password, LPCWSTR logsFilePath, char16_t** szError)
{
    const std::string msg = Unavailable("Sett_RetrieveHALBDeviceLog");
    SetOut(szError, msg);
    return RS_Generic;
}

RS_EXPORT uint32_t Sett_InitializeHALBDevice(uint64_t hRemConnHandle, uint64_t dwSiteId, LPCWSTR deviceIP, LPCWSTR devicePassword, char16_t** szError)
{
    const std::string msg = Unavailable("Sett_InitializeHALBDevice");
    SetOut(szError, msg);
    return RS_Generic;
}

RS_EXPORT uint32_t Sett_EnableHALBLogs(uint64_t hRemConnHandle, uint64_t dwSiteId, uint64_t deviceId, BOOL bEnable, char16_t** szError)
{
    const std::string msg = Unavailable("Sett_EnableHALBLogs");
    SetOut(szError, msg);
    return RS_Generic;
}

RS_EXPORT uint32_t Sett_NewAVDHost(uint64_t hRemConn, LPCWSTR szAzureID, uint32_t dwSiteID, uint32_t dwHostPoolID, uint32_t dwNumberOfHosts, char16_t** szError)
{
    const std::string msg = Unavailable("Sett_NewAVDHost");
    SetOut(szError, msg);
    return RS_Generic;
}

RS_EXPORT uint32_t Sett_RemoveAVDHost(uint64_t hRemConn, LPCWSTR szHostID, uint32_t dwSiteID, uint32_t dwHostPoolID, uint32_t dwProviderID, char16_t** szError)
{
    const std::string msg = Unavailable("Sett_RemoveAVDHost");
    SetOut(szError, msg);
    return RS_Generic;
}

RS_EXPORT uint32_t Sett_GetAVDHost(uint64_t hRemConn, LPCWSTR szAzureID, uint32_t dwProviderID, UnicodeBuffer* avdHost, UnicodeBuffer* error)
{
    const std::string msg = Unavailable("Sett_GetAVDHost");
    SetBuf(avdHost, "<RootXML/>");
    SetBuf(error, msg);
    return RS_Generic;
}

RS_EXPORT uint32_t Sett_GetAVDPredefinedImages(uint64_t hRemConn, UnicodeBuffer* avdPredefinedImages, UnicodeBuffer* error)
{
    const std::string msg = Unavailable("Sett_GetAVDPredefinedImages");
    SetBuf(avdPredefinedImages, "<RootXML/>");
    SetBuf(error, msg);
    return RS_Generic;
}

RS_EXPORT uint32_t Sett_GetAVDVMImageGenericData(uint64_t hRemConn, uint32_t dwSiteID, uint32_t dwProviderID, uint32_t dwRequestType, LPCWSTR szLocation, LPCWSTR szPublisher, LPCWSTR szOffer, LPCWSTR szSKU, UnicodeBuffer* avdImageGenericData, UnicodeBuffer* error)
{
    const std::string msg = Unavailable("Sett_GetAVDVMImageGenericData");
    SetBuf(avdImageGenericData, "<RootXML/>");
    SetBuf(error, msg);
    return RS_Generic;
}

RS_EXPORT uint32_t Sett_GetAVDGalleryList(uint64_t hRemConn, uint32_t dwSiteId, uint32_t dwProviderId, UnicodeBuffer* avdGalleryList, UnicodeBuffer* error)
{
    const std::string msg = Unavailable("Sett_GetAVDGalleryList");
    SetBuf(avdGalleryList, "<RootXML/>");
    SetBuf(error, msg);
    return RS_Generic;
}

RS_EXPORT uint32_t Sett_GetAVDGalleryImageList(uint64_t hRemConn, uint32_t dwSiteId, uint32_t dwProviderId, LPCWSTR rName, LPCWSTR rResourceGroup, UnicodeBuffer* avdGalleryImageList, UnicodeBuffer* error)
{
    const std::string msg = Unavailable("Sett_GetAVDGalleryImageList");
    SetBuf(avdGalleryImageList, "<RootXML/>");
    SetBuf(error, msg);
    return RS_Generic;
}

RS_EXPORT uint32_t Sett_Repair(uint64_t hRemConn, uint32_t dwTableId, uint32_t dwId, LPCWSTR szAzureID, uint32_t dwHostPoolId, uint32_t dwProviderId, uint32_t dwSiteId, char16_t** szError)
{
    const std::string msg = Unavailable("Sett_Repair");
    SetOut(szError, msg);
    return RS_Generic;
}

RS_EXPORT uint32_t Sett_RetryLastAction(uint64_t hRemConn, uint32_t dwTemplateId, uint32_t dwSiteId, uint32_t dwProviderId, uint32_t dwType, char16_t** szError)
{
    const std::string msg = Unavailable("Sett_RetryLastAction");
    SetOut(szError, msg);
    return RS_Generic;
}

RS_EXPORT uint32_t Sett_StopOptimization(uint64_t hRemConn, uint32_t dwProviderId, LPCWSTR szHostID, char16_t** szError)
{
    const std::string msg = Unavailable("Sett_StopOptimization");
    SetOut(szError, msg);
    return RS_Generic;
}

RS_EXPORT uint32_t Sett_RetryAppPackageStaging(uint64_t hRemConn, uint32_t siteId, uint32_t dwHostId, LPCWSTR packageName, char16_t** szError)
{
    const std::string msg = Unavailable("Sett_RetryAppPackageStaging");
    SetOut(szError, msg);
    return RS_Generic;
}

RS_EXPORT uint32_t Sett_DetectClientIPFromServiceURL(uint64_t m_handle, LPCWSTR rServiceURL, char16_t** szSuccess, char16_t** szError)
{
    const std::string msg = Unavailable("Sett_DetectClientIPFromServiceURL");
    SetOut(szError, msg);
    return RS_Generic;
}

RS_EXPORT uint32_t Sett_EnablePrintingScanning(uint64_t m_handle, uint32_t dwTableID, uint32_t dwID, uint32_t dwType, BOOL bEnable, char16_t** szError)
{
    const std::string msg = Unavailable("Sett_EnablePrintingScanning");
    SetOut(szError, msg);
    return RS_Generic;
}

RS_EXPORT uint32_t Sett_GetMACAddress(LPCWSTR szHostName, LPCWSTR szIP, char16_t** szMACAddress, char16_t** szError)
{
    const std::string msg = Unavailable("Sett_GetMACAddress");
    SetOut(szError, msg);
    return RS_Generic;
}

RS_EXPORT BOOL Sett_IsLinkedCloneSupported(uint32_t ProviderType)
{
    return 0;
}

RS_EXPORT uint32_t Sett_GetAWSSubnets(uint64_t m_handle, uint32_t dwTemplateId, uint32_t dwTemplateType, uint32_t dwSiteId, UnicodeBuffer* awsSubnetList, UnicodeBuffer* error)
{
    const std::string msg = Unavailable("Sett_GetAWSSubnets");
    SetBuf(awsSubnetList, "<RootXML/>");
    SetBuf(error, msg);
    return RS_Generic;
}

RS_EXPORT uint32_t Sett_GetVCenterDatastoresByProviderId(uint64_t m_handle, uint32_t dwProviderId, uint32_t dwSiteId, UnicodeBuffer* vcenterDatastoreList, UnicodeBuffer* error)
{
    const std::string msg = Unavailable("Sett_GetVCenterDatastoresByProviderId");
    SetBuf(vcenterDatastoreList, "<RootXML/>");
    SetBuf(error, msg);
    return RS_Generic;
}

RS_EXPORT uint32_t Sett_GetVCenterDatastoresByTemplateId(uint64_t m_handle, uint32_t dwTemplateId, uint32_t dwTemplateType, uint32_t dwSiteId, UnicodeBuffer* vcenterDatastoreList, UnicodeBuffer* error)
{
    const std::string msg = Unavailable("Sett_GetVCenterDatastoresByTemplateId");
    SetBuf(vcenterDatastoreList, "<RootXML/>");
    SetBuf(error, msg);
    return RS_Generic;
}
