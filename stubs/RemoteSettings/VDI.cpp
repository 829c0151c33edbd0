// Stand-in for RemoteSettings.dll, the RAS farm's native API: the entry points of the VDI jobs (providers' VMs, templates'
// maintenance and versions) that the farm answers from what it holds. The farm learns its providers' VMs from their agents;
// no provider agent runs on this machine, so a provider that exists reports no VM.
#include "RemoteSettings.h"

#include <libxml/parser.h>
#include <libxml/tree.h>

#include <strings.h>

#include <algorithm>
#include <cstdio>
#include <cstdlib>
#include <cstring>

RS_EXPORT uint32_t Sett_GetListObjByID(uint64_t h, uint32_t table, uint32_t id, uint32_t onBehalfId, BOOL azureStatus, BOOL lock, char16_t** data,
                                       char16_t** adminData, uint32_t* siteId, char16_t** err);

RS_EXPORT uint32_t Sett_SetListObj(uint64_t h, uint32_t table, uint32_t id, uint32_t siteId, LPCWSTR name, uint32_t flags, LPCWSTR data, char16_t** err);
RS_EXPORT uint32_t Sett_UnlockObjByID(uint64_t h, uint32_t table, uint32_t id, char16_t** err);
RS_EXPORT uint32_t Sett_GetListOfListObj(uint64_t h, uint32_t table, uint32_t siteId, char16_t** data, char16_t** adminData, char16_t** err);
RS_EXPORT uint32_t Sett_GetNewListObj(uint64_t h, uint32_t table, LPCWSTR name, uint32_t siteId, UnicodeBuffer* data, uint32_t type, UnicodeBuffer* err);
RS_EXPORT uint32_t Sett_SaveNewListObj(uint64_t h, uint32_t table, LPCWSTR name, LPCWSTR data, int32_t installFlags, LPCWSTR rdsUsersSids,
                                       LPCWSTR username, LPCWSTR password, uint32_t siteId, uint32_t* id, char16_t** err);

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

namespace
{
using rs::Take;
using rs::Child;
using rs::Text;

struct Xml : rs::Xml
{
    using rs::Xml::Xml;
    void Set(const char* name, const std::string& value) // adds the node where the object has none
    {
        xmlNodePtr n = Child(name);
        n = n ? n : xmlNewChild(Root(), nullptr, BAD_CAST name, nullptr);
        xmlNodeSetContent(n, nullptr);
        xmlNodeAddContent(n, BAD_CAST value.c_str());
    }
    std::u16string Dump() const { return ToUtf16(rs::Xml::Dump()); }
};
}

// A template goes into maintenance (its VM is started for an administrator to update) and out of it; the farm keeps the state
// in the template's data, under the nodes its status reports (VDI_TEMPLATE_STATE: Maintenance 17, Created 10; MaintenanceMode).
// Maintenance may start from one of the template's versions. Leaving it with bCreateVersion records a new version in the table
// of its kind's versions, numbered per template from 1 (GenericConsts.V_TEMPLATE_VERSION_BASE) and named after the template.
// No host of this farm is being updated from a template, so there is none to force out of an update (bForceStopUpdateGuests).
RS_EXPORT uint32_t Sett_ToggleVDITemplateMaintenance(uint64_t hRemConn, uint32_t dwTableID, uint32_t dwID, uint32_t dwTemplateVersionID, uint32_t dwSiteID,
                                                     BOOL bForceStopUpdateGuests, BOOL bEnterMaintenance, BOOL bCreateVersion, char16_t** szError)
{
    uint32_t versions = dwTableID == 102 ? 103 : dwTableID == 89 ? 104 : dwTableID == 101 ? 105 : 0; // VDI, AVD, RDS templates
    char16_t *data = nullptr, *admin = nullptr, *err = nullptr;
    uint32_t site = 0, rc = versions ? Sett_GetListObjByID(hRemConn, dwTableID, dwID, 0, 0, 1, &data, &admin, &site, &err) : RS_GetObj;
    free(admin);
    if (rc || !data)
        return SetOut(szError, rc && err ? Take(err) : "Template " + std::to_string(dwID) + " does not exist."), free(data), rc ? rc : RS_GetObj;
    Xml t(Take(data));
    char16_t *list = nullptr, *listAdmin = nullptr;
    Sett_GetListOfListObj(hRemConn, versions, 0, &list, &listAdmin, &err);
    Xml l(Take(list));
    free(listAdmin), free(err);
    uint32_t number = 1;
    bool found = false;
    for (xmlNodePtr item = l.Root() ? l.Root()->children : nullptr; item; item = item->next)
    {
        xmlNodePtr v = Child(item, "RootXML");
        uint32_t n = rs::Num(Child(v, "VersionID"));
        if (Text(Child(v, "VersionTemplateID")) == std::to_string(dwID))
            number = std::max(number, n + 1), found = found || n == dwTemplateVersionID;
    }
    bool inMaintenance = t.Get("MaintenanceMode") == "1";
    std::string message = bEnterMaintenance == inMaintenance ? (inMaintenance ? "The template is already in maintenance." : "The template is not in maintenance.")
                          : bEnterMaintenance && dwTemplateVersionID && dwTemplateVersionID != UINT32_MAX && !found
                              ? "Version " + std::to_string(dwTemplateVersionID) + " of template " + std::to_string(dwID) + " does not exist."
                              : "";
    if (!message.empty())
        return Sett_UnlockObjByID(hRemConn, dwTableID, dwID, nullptr), SetOut(szError, message), RS_UpdateObj;
    t.Set("MaintenanceMode", bEnterMaintenance ? "1" : "0");
    t.Set("VDI_TEMPLATE_STATE", bEnterMaintenance ? "17" : "10");
    if ((rc = Sett_SetListObj(hRemConn, dwTableID, dwID, site, nullptr, 0, t.Dump().c_str(), szError)) || bEnterMaintenance || !bCreateVersion)
        return rc;
    std::u16string name = ToUtf16(t.Get("Name") + " v" + std::to_string(number));
    UnicodeBuffer fresh{}, freshErr{};
    rc = Sett_GetNewListObj(hRemConn, versions, name.c_str(), site, &fresh, 0, &freshErr);
    Xml v(Take(fresh.data));
    if (rc)
        return SetOut(szError, Take(freshErr.data)), rc;
    free(freshErr.data);
    v.Set("VersionName", ToUtf8(name.c_str()));
    v.Set("VersionID", std::to_string(number));
    v.Set("VersionTemplateID", std::to_string(dwID));
    uint32_t id = 0;
    return Sett_SaveNewListObj(hRemConn, versions, name.c_str(), v.Dump().c_str(), 0, nullptr, nullptr, nullptr, site, &id, szError);
}

// A user assigned to an AVD host pool: the farm adds the account to the pool's Azure roles (Azure/Roles/Obj0000...) as the
// Azure AD user it syncs from the on-premises directory, which is this machine's (its SID stands for the Azure object id);
// the role assignment of the pool's application groups in Azure itself is not reached from here.
RS_EXPORT uint32_t Sett_AssignUserToAVDHostPool(uint64_t hRemConn, uint32_t dwAVDHostPoolId, LPCWSTR rAccount, LPCWSTR rSID, char16_t** szError)
{
    char16_t *data = nullptr, *admin = nullptr, *err = nullptr;
    uint32_t site = 0, rc = Sett_GetListObjByID(hRemConn, 88 /* AVDHostPool */, dwAVDHostPoolId, 0, 0, 1, &data, &admin, &site, &err);
    free(admin);
    if (rc || !data)
        return SetOut(szError, rc && err ? Take(err) : "AVD host pool " + std::to_string(dwAVDHostPoolId) + " does not exist."), free(data), rc ? rc : RS_GetObj;
    Xml pool(Take(data));
    std::string account = ToUtf8(rAccount), sid = rSID && *rSID ? ToUtf8(rSID) : AccountSid(account);
    xmlNodePtr azure = Child(pool.Root(), "Azure"), roles = Child(azure, "Roles");
    std::string message = sid.empty() ? "The account " + account + " is not in the farm's directory." : "";
    int count = 0;
    for (xmlNodePtr r = roles ? roles->children : nullptr; r; r = r->next, ++count)
        if (!sid.empty() && strcasecmp(Text(Child(r, "User")).c_str(), sid.c_str()) == 0)
            message = account + " is already assigned to the host pool.";
    if (!message.empty())
        return Sett_UnlockObjByID(hRemConn, 88, dwAVDHostPoolId, nullptr), SetOut(szError, message), sid.empty() ? RS_GetObj : RS_AlreadyThere;
    char name[16];
    snprintf(name, sizeof name, "Obj%04d", count);
    xmlNodePtr role = xmlNewChild(roles ? roles : xmlNewChild(azure, nullptr, BAD_CAST "Roles", nullptr), nullptr, BAD_CAST name, nullptr);
    for (auto [node, value] : {std::pair<const char*, std::string>{"Name", account}, {"TYPE", "user"}, {"User", sid}, {"displayName", account},
                               {"id", sid}, {"onPremisesSyncEnabled", "1"}})
        xmlNewTextChild(role, nullptr, BAD_CAST node, BAD_CAST value.c_str());
    return Sett_SetListObj(hRemConn, 88, dwAVDHostPoolId, site, nullptr, 0, pool.Dump().c_str(), szError);
}
