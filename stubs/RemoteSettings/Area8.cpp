// Stand-in for RemoteSettings.dll, the RAS farm's native API: the entry points of the VDI jobs (providers' VMs)
// that the farm answers from what it holds. The farm learns its providers' VMs from their agents; no provider
// agent runs on this machine, so a provider that exists reports no VM.
#include "RemoteSettings.h"

#include <cstdlib>

RS_EXPORT uint32_t Sett_GetListObjByID(uint64_t h, uint32_t table, uint32_t id, uint32_t onBehalfId, BOOL azureStatus, BOOL lock, char16_t** data,
                                       char16_t** adminData, uint32_t* siteId, char16_t** err);

RS_EXPORT uint32_t Sett_SetListObj(uint64_t h, uint32_t table, uint32_t id, uint32_t siteId, LPCWSTR name, uint32_t flags, LPCWSTR data, char16_t** err);

static const uint32_t TableProvider = 97;

// The error of a provider id that names no provider ("" when it names one), or the farm's own error.
static uint32_t CheckProvider(uint64_t h, uint32_t providerId, std::string& message)
{
    char16_t *data = nullptr, *admin = nullptr, *err = nullptr;
    uint32_t site = 0;
    uint32_t rc = Sett_GetListObjByID(h, TableProvider, providerId, 0, 0, 0, &data, &admin, &site, &err);
    message = rc ? ToUtf8(err) : data ? "" : "Provider " + std::to_string(providerId) + " does not exist.";
    free(data), free(admin), free(err);
    return rc ? rc : message.empty() ? RS_OK : RS_GetObj;
}

RS_EXPORT uint32_t Sett_GetHostList(uint64_t hRemConn, LPCWSTR szVMID, uint32_t dwProviderID, uint32_t dwSiteID, LPCWSTR szPersUserName, BOOL bIsDesktopOnly,
                                    uint32_t dwType, UnicodeBuffer* hostList, UnicodeBuffer* error)
{
    SetBuf(hostList, "<RootXML/>");
    std::string message;
    uint32_t rc = dwProviderID == 0 || dwProviderID == UINT32_MAX ? RS_OK : CheckProvider(hRemConn, dwProviderID, message); // 0 or -1: every provider
    if (rc)
        SetBuf(error, message);
    return rc;
}

// Persistent hosts: the VMs assigned to a user or device for good. With no VM, the farm holds no assignment.
RS_EXPORT uint32_t Sett_GetListOfPersGuestObj(uint64_t hRemConn, uint32_t* dwSiteID, UnicodeBuffer* persGuestObj, UnicodeBuffer* error)
{
    SetBuf(persGuestObj, "<ItemList/>");
    return RS_OK;
}

static uint32_t NoVM(uint64_t h, uint32_t providerId, LPCWSTR vmId, char16_t** err)
{
    std::string message;
    if (!CheckProvider(h, providerId, message))
        message = "Host " + ToUtf8(vmId) + " of provider " + std::to_string(providerId) + " does not exist.";
    SetOut(err, message);
    return RS_GetObj;
}

RS_EXPORT uint32_t Sett_RemovePersGuestObjByID(uint64_t hRemConn, uint32_t dwHostID, LPCWSTR szGuestID, uint32_t dwSiteID, char16_t** szError)
{
    return NoVM(hRemConn, dwHostID, szGuestID, szError);
}

RS_EXPORT uint32_t Sett_SetPersGuestObj(uint64_t hRemConn, uint32_t dwHostID, LPCWSTR szGuestID, uint32_t dwSiteID, LPCWSTR szUserName, LPCWSTR szSID,
                                        LPCWSTR szDevice, char16_t** szError)
{
    return NoVM(hRemConn, dwHostID, szGuestID, szError);
}

// Templates are cloned from a provider's VMs: every kind of provider has VMs to clone but the Remote PC ones,
// whose hosts are physical PCs (ProviderMajorType RemotePCStatic 0x17, RemotePCDynamic 0x18).
RS_EXPORT BOOL Sett_IsTemplateSupported(uint32_t ProviderType)
{
    return ProviderType != 0x17 && ProviderType != 0x18;
}

// A template is a list object of its table (VDI, RDS or AVD templates); its flags say what to do with the hosts
// created from it, and this farm has created none.
RS_EXPORT uint32_t Sett_SetVDITemplateObj(uint64_t hRemConn, uint32_t dwTableID, uint32_t dwObjID, uint32_t dwSiteID, LPCWSTR szName, uint32_t dwFlags,
                                          LPCWSTR szData, char16_t** szError)
{
    return Sett_SetListObj(hRemConn, dwTableID, dwObjID, dwSiteID, szName, dwFlags, szData, szError);
}

// The power state the farm last heard from a provider's agent about one of its VMs: none here, so unknown (0).
RS_EXPORT uint32_t Sett_GetGuestPowerState(uint64_t hRemConn, uint32_t dwSiteID, uint32_t dwProviderID, LPCWSTR dwGuestID, uint32_t* dwPowerState,
                                           char16_t** szError)
{
    std::string message;
    uint32_t rc = dwProviderID == 0 ? RS_OK : CheckProvider(hRemConn, dwProviderID, message);
    if (dwPowerState)
        *dwPowerState = 0;
    if (rc)
        SetOut(szError, message);
    return rc;
}
