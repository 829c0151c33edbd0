// Stand-in for RemoteSettings.dll, the RAS farm's native API: the entry points of the administrators' jobs
// (accounts and their permissions, the directory they are looked up in, MFA users, tenants and SAML IdPs).
// They work through the farm's own entry points (Farm.cpp) and keep what those do not hold here, per process.
// The farm's directory is this machine's: its local users and groups (the system's account database), and
// the farm administrator (RAS_FARM_ADMIN), each with a SID made from the host name and its user or group id.
#include "RemoteSettings.h"

#include <openssl/rand.h>

#include <grp.h>
#include <pwd.h>

#include <cstdlib>
#include <cstring>
#include <functional>
#include <tuple>
#include <algorithm>
#include <map>
#include <mutex>
#include <vector>

extern "C"
{
uint32_t Sett_SetListObj(uint64_t h, uint32_t table, uint32_t id, uint32_t siteId, LPCWSTR name, uint32_t flags, LPCWSTR data, char16_t** err);
uint32_t Sett_GetListOfListObj(uint64_t h, uint32_t table, uint32_t siteId, char16_t** data, char16_t** adminData, char16_t** err);
uint32_t Sett_GetNewListObj(uint64_t h, uint32_t table, LPCWSTR name, uint32_t siteId, UnicodeBuffer* data, uint32_t type, UnicodeBuffer* err);
}

namespace
{
enum : uint32_t { TableSite = 9, TableAdmin = 33 };
enum : uint32_t { RootAdmin = 1, PowerAdmin = 0, CustomAdmin = 2 };           // PermissionType
enum : uint32_t { AdminUser = 0, AdminGroup = 1, AdminUserGroup = 2 };         // AdminType

std::mutex g_administrators;

using namespace rs;

// ---------------------------------------------------------------- the directory

struct Account
{
    std::string name, sid, description;
    bool group;
};

// This machine's name without its domain.
std::string MachineName()
{
    std::string s = HostName();
    return s.substr(0, s.find('.'));
}

std::string MachineSid()
{
    uint32_t a = 2166136261u, b = 16777619u, c = 0x52415300;
    for (char ch : MachineName())
        a = (a ^ (unsigned char)toupper(ch)) * 16777619u, b = b * 31 + (unsigned char)toupper(ch), c ^= a >> 7;
    return "S-1-5-21-" + std::to_string(a) + "-" + std::to_string(b) + "-" + std::to_string(c);
}

std::vector<Account> Directory()
{
    std::vector<Account> accounts;
    std::string base = MachineSid(), admin = FarmAdmin();
    if (!getpwnam(admin.c_str())) // the farm administrator, as Windows numbers a machine's Administrator
        accounts.push_back({admin, base + "-500", "The farm administrator", false});
    setpwent();
    for (passwd* p; (p = getpwent());)
        accounts.push_back({p->pw_name, base + "-" + std::to_string(1000 + p->pw_uid), p->pw_gecos ? p->pw_gecos : "", false});
    endpwent();
    setgrent();
    for (group* g; (g = getgrent());)
        if (!getpwnam(g->gr_name)) // a group named like a user is that user's own, not one of the directory
            accounts.push_back({g->gr_name, base + "-" + std::to_string(1000000 + g->gr_gid), "", true});
    endgrent();
    return accounts;
}

// A name filter as the directory's searches take it: '*' stands for any text; without one, the start of a name.
bool Matches(const std::string& name, const std::string& filter, bool exact)
{
    if (filter.empty())
        return true;
    if (exact)
        return SameName(name, filter);
    std::string f = filter.find('*') == std::string::npos ? filter + "*" : filter;
    std::function<bool(size_t, size_t)> m = [&](size_t i, size_t j) {
        if (j == f.size())
            return i == name.size();
        if (f[j] == '*')
            return m(i, j + 1) || (i < name.size() && m(i + 1, j));
        return i < name.size() && tolower(name[i]) == tolower(f[j]) && m(i + 1, j + 1);
    };
    return m(0, 0);
}
} // namespace

std::string AccountName(const std::string& account)
{
    std::string name = account.substr(account.find_last_of("\\/") == std::string::npos ? 0 : account.find_last_of("\\/") + 1);
    return name.substr(0, name.find('@'));
}

std::string AccountSid(const std::string& account)
{
    std::string name = AccountName(account);
    for (const Account& a : Directory())
        if (SameName(a.name, name))
            return a.sid;
    return "";
}

// Accounts of the farm's directory. Location: this machine (its name), or none.
RS_EXPORT uint32_t Admin_GetADObjects(uint64_t h, uint32_t siteId, LPCWSTR szLocation, uint32_t attributes, uint32_t filters, LPCWSTR szNameFilter,
                                      LPCWSTR szSIDFilter, BOOL exact, char16_t** data, char16_t** err)
{
    uint32_t user, site;
    if (uint32_t rc = Connection(h, user, site))
        return SetOut(err, "The session is not logged on to the farm."), rc;
    std::string host = MachineName(), location = ToUtf8(szLocation), name = ToUtf8(szNameFilter), sid = ToUtf8(szSIDFilter);
    if (!location.empty() && !IsThisMachine(location))
        return SetOut(err, "The domain " + location + " cannot be reached: the farm's directory is this machine's (" + host + ")."), RS_Generic;
    std::string xml = "<RootXML>" + Tag("ADLoc", host) + "<ADObjs>";
    for (const Account& a : Directory())
    {
        if (!((a.group && (filters & 2 /* Groups */)) || (!a.group && (filters & 1 /* Users */))))
            continue;
        if (!sid.empty() ? !SameName(a.sid, sid) : !Matches(a.name, name, exact))
            continue;
        std::string category = a.group ? "CN=Group,CN=Schema,CN=Configuration" : "CN=Person,CN=Schema,CN=Configuration";
        std::pair<uint32_t, std::pair<const char*, std::string>> attrs[] = {
            {1 << 0, {"objectClass", a.group ? "group" : "user"}},
            {1 << 1, {"objectCategory", category}},
            {1 << 2, {"cn", a.name}},
            {1 << 3, {"canonicalName", host + "/" + a.name}},
            {1 << 4, {"description", a.description}},
            {1 << 5, {"distinguishedName", "CN=" + a.name + ",CN=" + host}},
            {1 << 6, {"name", a.name}},
            {1 << 7, {"objectSid", a.sid}},
            {1 << 8, {"mail", ""}},
            {1 << 13, {"userPrincipalName", a.group ? "" : a.name + "@" + host}},
            {1 << 20, {"sAMAccountName", a.name}},
            {1 << 21, {"sAMAccountType", a.group ? "536870912" /* SAM_ALIAS_OBJECT */ : "805306368" /* SAM_USER_OBJECT */}},
            {1 << 22, {"msDS-PrincipalName", host + "\\" + a.name}},
        };
        xml += "<ADObj>";
        for (auto& at : attrs)
            if (attributes & at.first)
                xml += Tag(at.second.first, at.second.second);
        xml += "</ADObj>";
    }
    SetOut(data, xml + "</ADObjs></RootXML>");
    return RS_OK;
}

// ---------------------------------------------------------------- permissions

namespace
{
std::map<uint32_t, std::string> g_permObjs; // custom permissions per administrator id

// The permissions each type of object can be given, for the whole type and for single objects of it.
void Masks(uint32_t type, uint32_t& delegateMask, uint32_t& objMask)
{
    const uint32_t View = 1, Modify = 2, ManageSessions = 4, Add = 8, Delete = 16, Control = 32, Edit = View | Modify | Add | Delete;
    switch (type)
    {
    case 0x10: case 0x05: case 0x1A: // RD session host pools, remote PCs, Windows device groups
        delegateMask = Edit | ManageSessions | Control, objMask = View | Modify | Delete | ManageSessions | Control; break;
    case 0x28: case 0x1F: // published items, themes
        delegateMask = Edit, objMask = View | Modify | Delete; break;
    case 0x03: case 0x07: case 0x33: case 0x2C: case 0x53: case 0x5A: case 0x7E7: // gateways, brokers, HALB, certificates, routes, packages, AVD
        delegateMask = Edit, objMask = 0; break;
    case 0x7DC: delegateMask = View | Modify, objMask = 0; break;                // connection
    case 0x7F1: delegateMask = View | ManageSessions, objMask = 0; break;        // managing sessions by AD groups
    case 0x7D4: case 0x7D3: case 0x7F0: case 0x7F2: delegateMask = View, objMask = 0; break; // monitoring, reporting, licence, cost insights
    default: delegateMask = objMask = 0;
    }
}
} // namespace

RS_EXPORT BOOL Sett_GetDelegateMasksForType(uint32_t type, uint32_t* delegateMask, uint32_t* objMask)
{
    uint32_t d, o;
    Masks(type, d, o);
    if (delegateMask) *delegateMask = d;
    if (objMask) *objMask = o;
    return d != 0;
}

// Any permission lets the administrator view; adding or deleting also lets them modify.
RS_EXPORT uint32_t Sett_GetAutoEnabledForPermissions(uint32_t permissions)
{
    if (permissions & (8 | 16))
        permissions |= 2;
    return permissions ? permissions | 1 : 0;
}

RS_EXPORT uint32_t Sett_GetPermObj(uint64_t h, uint32_t adminId, UnicodeBuffer* permObj, UnicodeBuffer* error)
{
    std::string err;
    uint32_t user, site;
    if (uint32_t rc = Connection(h, user, site))
        return SetBuf(permObj, "<RootXML/>"), SetBuf(error, "The session is not logged on to the farm."), rc;
    if (ObjectData(h, TableAdmin, adminId, 0, err).empty())
        return SetBuf(permObj, "<RootXML/>"), SetBuf(error, "No administrator has id " + std::to_string(adminId) + "."), RS_GetObj;
    std::lock_guard<std::mutex> guard(g_administrators);
    auto it = g_permObjs.find(adminId);
    SetBuf(permObj, it == g_permObjs.end() ? "<RootXML/>" : it->second);
    return RS_OK;
}

RS_EXPORT uint32_t Sett_SetPermObj(uint64_t h, uint32_t adminId, LPCWSTR data, char16_t** error)
{
    std::string err;
    uint32_t user, site;
    if (uint32_t rc = Connection(h, user, site))
        return SetOut(error, "The session is not logged on to the farm."), rc;
    if (ObjectData(h, TableAdmin, adminId, 0, err).empty())
        return SetOut(error, "No administrator has id " + std::to_string(adminId) + "."), RS_UpdateObj;
    Xml x(ToUtf8(data));
    if (!x.Root())
        return SetOut(error, "The permissions are not well-formed XML."), RS_UpdateObj;
    std::lock_guard<std::mutex> guard(g_administrators);
    g_permObjs[adminId] = Dump(x.Root());
    return RS_OK;
}

// The logged-on administrator's access to the whole farm (full): a root administrator's.
RS_EXPORT BOOL Sett_GetPermissionSettings(uint64_t h, char16_t** data)
{
    uint32_t user, site;
    std::string err;
    Xml admin(Connection(h, user, site) ? "" : ObjectData(h, TableAdmin, user, 0, err));
    if (!admin.Root())
        return 0;
    SetOut(data, "<RootXML>" + Tag("full", Num(Child(Child(admin.Root(), "permissions"), "full")) == RootAdmin ? "1" : "0") + "</RootXML>");
    return 1;
}

// The logged-on administrator: account, permission type and, per site, the sections of the console they may use.
RS_EXPORT uint32_t Sett_GetCurrentAdminSettings(uint64_t h, UnicodeBuffer* adminSettings)
{
    uint32_t user, connSite;
    std::string err;
    if (uint32_t rc = Connection(h, user, connSite))
        return SetBuf(adminSettings, "<RootXML/>"), rc;
    Xml admin(ObjectData(h, TableAdmin, user, 0, err));
    if (!admin.Root())
        return SetBuf(adminSettings, "<RootXML/>"), RS_GetObj;
    xmlNodePtr root = admin.Root(), perms = Child(root, "permissions");
    uint32_t type = Num(Child(perms, "full"));
    auto flag = [&](const char* name) { return type == RootAdmin || Num(Child(perms, name)) ? "1" : "0"; };

    std::string xml = "<RootXML>";
    for (const char* n : {"AdminName", "AdminType", "Email", "GroupName", "Mobile", "SID"})
        xml += Tag(n, Text(Child(root, n)));
    xml += "<permissions>" + Tag("FarmMode", "0") + "<ManageFarmUIPerms>" + Tag("Monitoring", flag("monitoring")) + Tag("Reporting", flag("reporting")) +
           Tag("Licensing", flag("licenseinfo")) + Tag("QuickKeypad", flag("sessions_mgmnt")) + Tag("Policies", flag("policies")) +
           "</ManageFarmUIPerms><ManageUISectsPerms>";
    // The sections of each site: all of them for a root administrator, those of the granted areas for a power administrator.
    char16_t *list = nullptr, *adminList = nullptr, *e = nullptr;
    Sett_GetListOfListObj(h, TableSite, 0, &list, &adminList, &e);
    free(adminList), free(e);
    Xml sites(Take(list));
    int n = 1;
    for (xmlNodePtr item = sites.Root() ? sites.Root()->children : nullptr; item; item = item->next, ++n)
    {
        const char* farm = flag("farm");
        const char* sections[][2] = {
            {"Tenants", farm}, {"RDPServers", farm}, {"RDPGroups", farm}, {"RDPScheduler", farm}, {"RDPSessionMgmnt", flag("sessions_mgmnt")},
            {"Providers", farm}, {"VDIPools", farm}, {"VDITemplates", farm}, {"VDIDesktops", farm}, {"VDISessionMgmnt", flag("sessions_mgmnt")},
            {"Gateways", farm}, {"TunnellingPolicies", farm}, {"PCs", farm}, {"PubAgents", farm}, {"AutoPromote", farm}, {"HALB", farm},
            {"Auditing", flag("siteinf")}, {"GlobalLogging", flag("siteinf")}, {"RedirURL", farm}, {"Notifications", farm},
            {"GlobalClientSetts", flag("connection")}, {"SiteFeatures", farm}, {"Themes", flag("publishing")}, {"Certificates", farm},
            {"EnrollmentServers", farm}, {"ADIntegration", farm}, {"LoadBalancer", farm}, {"Publishing", flag("publishing")},
            {"UniversalPrinting", farm}, {"UniversalScanning", farm}, {"Connection", flag("connection")}, {"ConnAuthenticate", flag("connection")},
            {"ConnSettings", flag("connection")}, {"ConnMFAuthenticate", flag("connection")}, {"SAML", flag("connection")},
            {"ConnAllowedDevices", flag("connection")}, {"DeviceManager", flag("client_mgmnt")}, {"Devices", flag("client_mgmnt")},
            {"WinDeviceGroups", flag("client_mgmnt")}, {"DevicesOptions", flag("client_mgmnt")}, {"DevicesSchedule", flag("client_mgmnt")},
            {"Administration", type == RootAdmin ? "1" : "0"}, {"FarmFeatures", farm}};
        char tag[24];
        snprintf(tag, sizeof tag, "Perms_%04d", n);
        xml += std::string("<") + tag + ">" + Tag("SiteID", Text(Child(item, "ID")));
        for (auto& s : sections)
            xml += Tag(s[0], s[1]);
        xml += std::string("</") + tag + ">";
    }
    xml += "</ManageUISectsPerms>";
    // the account's own permissions: its type, and a power administrator's areas and sites
    for (xmlNodePtr p = perms ? perms->children : nullptr; p; p = p->next)
        xml += Dump(p);
    if (type == CustomAdmin) // a custom administrator's permissions, as Set-RASCustomPermission stored them
    {
        std::lock_guard<std::mutex> guard(g_administrators);
        Xml custom(g_permObjs.count(user) ? g_permObjs[user] : "<RootXML/>");
        for (xmlNodePtr p = custom.Root() ? custom.Root()->children : nullptr; p; p = p->next)
            xml += Dump(p);
    }
    SetBuf(adminSettings, xml + "</permissions></RootXML>");
    return RS_OK;
}

// An administrator joins a group account (AdminType UserGroup, named by the group), or leaves it (group 0).
RS_EXPORT uint32_t Sett_MoveAdminToGroup(uint64_t h, uint32_t id, uint32_t groupId, BOOL keepGroupPermissions, UnicodeBuffer* error)
{
    std::string err;
    Xml admin(ObjectData(h, TableAdmin, id, 0, err));
    if (!admin.Root())
        return SetBuf(error, err.empty() ? "No administrator has id " + std::to_string(id) + "." : err), RS_UpdateObj;
    Xml group(groupId ? ObjectData(h, TableAdmin, groupId, 0, err) : "");
    if (groupId && (!group.Root() || Num(Child(group.Root(), "AdminType")) != AdminGroup))
        return SetBuf(error, "No group administrator account has id " + std::to_string(groupId) + "."), RS_UpdateObj;
    if (Num(Child(admin.Root(), "AdminType")) == AdminGroup)
        return SetBuf(error, "A group account cannot be moved to a group."), RS_UpdateObj;
    xmlNodeSetContent(Child(admin.Root(), "AdminType"), BAD_CAST std::to_string(groupId ? AdminUserGroup : AdminUser).c_str());
    xmlNodeSetContent(Child(admin.Root(), "GroupName"), BAD_CAST Esc(groupId ? Text(Child(group.Root(), "AdminName")) : "").c_str());
    if (groupId && keepGroupPermissions) // the member takes the group's permissions
    {
        xmlNodePtr mine = Child(admin.Root(), "permissions"), theirs = Child(group.Root(), "permissions");
        if (mine && theirs)
        {
            xmlNodePtr copy = xmlDocCopyNode(theirs, admin.doc, 1);
            xmlReplaceNode(mine, copy);
            xmlFreeNode(mine);
        }
    }
    char16_t* e = nullptr;
    std::u16string data = ToUtf16(Dump(admin.Root()));
    uint32_t rc = Sett_SetListObj(h, TableAdmin, id, 0, nullptr, 0, data.c_str(), &e);
    std::string msg = Take(e);
    if (rc)
        SetBuf(error, msg);
    return rc;
}

// ---------------------------------------------------------------- MFA users (the users enrolled with a site's MFA provider)

namespace
{
typedef std::tuple<uint64_t, uint32_t, uint32_t> MFAKey;          // site, MFA id, MFA users type
std::map<MFAKey, std::map<std::string, std::string>> g_mfaUsers;   // user -> enrolment data

uint32_t MFAUsers(uint64_t h, uint64_t site, uint32_t mfaId, uint32_t type, MFAKey& key, std::string& err)
{
    uint32_t user, connSite;
    if (uint32_t rc = Connection(h, user, connSite))
        return err = "The session is not logged on to the farm.", rc;
    key = MFAKey(site ? site : connSite, mfaId, type);
    return RS_OK;
}
} // namespace

// Users and their enrolment data from RootXML/Users/item_N_F (user) and item_N_S (data); a user enrolled again is replaced.
RS_EXPORT uint32_t MFA_ImportUsers(uint64_t h, uint64_t site, LPCWSTR dataIn, uint32_t mfaId, uint32_t type, char16_t** error)
{
    MFAKey key;
    std::string err;
    if (uint32_t rc = MFAUsers(h, site, mfaId, type, key, err))
        return SetOut(error, err), rc;
    Xml x(ToUtf8(dataIn));
    xmlNodePtr users = Child(x.Root(), "Users");
    if (!users)
        return SetOut(error, "The users to import are not well-formed."), RS_UpdateObj;
    std::lock_guard<std::mutex> guard(g_administrators);
    for (int i = 0;; ++i)
    {
        xmlNodePtr u = Child(users, ("item_" + std::to_string(i) + "_F").c_str());
        if (!u)
            break;
        g_mfaUsers[key][Text(u)] = Text(Child(users, ("item_" + std::to_string(i) + "_S").c_str()));
    }
    return RS_OK;
}

// The enrolled users whose names match the pattern ('*' or '%' for any text).
RS_EXPORT uint32_t MFA_FindUsers(uint64_t h, uint64_t site, LPCWSTR pattern, uint32_t mfaId, uint32_t type, UnicodeBuffer* users, UnicodeBuffer* error)
{
    MFAKey key;
    std::string err, like = ToUtf8(pattern), xml = "<RootXML>";
    if (uint32_t rc = MFAUsers(h, site, mfaId, type, key, err))
        return SetBuf(users, "<RootXML/>"), SetBuf(error, err), rc;
    std::replace(like.begin(), like.end(), '%', '*');
    std::lock_guard<std::mutex> guard(g_administrators);
    int n = 0;
    for (auto& u : g_mfaUsers[key])
        if (Matches(u.first, like, like.find('*') == std::string::npos))
            xml += Tag("item_" + std::to_string(n++), u.first);
    SetBuf(users, xml + "</RootXML>");
    return RS_OK;
}

// Resetting users ends their enrolment: they enrol again at their next logon.
RS_EXPORT uint32_t MFA_ResetUsers(uint64_t h, uint64_t site, const char** users, int32_t count, uint32_t mfaId, uint32_t type, char16_t** error)
{
    MFAKey key;
    std::string err;
    if (uint32_t rc = MFAUsers(h, site, mfaId, type, key, err))
        return SetOut(error, err), rc;
    std::lock_guard<std::mutex> guard(g_administrators);
    auto& enrolled = g_mfaUsers[key];
    for (int32_t i = 0; i < count; ++i)
        if (!enrolled.erase(users[i] ? users[i] : ""))
            return SetOut(error, std::string("The user ") + (users[i] ? users[i] : "") + " is not enrolled."), RS_GetObj;
    return RS_OK;
}

RS_EXPORT uint32_t MFA_ResetAllUsers(uint64_t h, uint64_t site, uint32_t mfaId, uint32_t type, char16_t** error)
{
    MFAKey key;
    std::string err;
    if (uint32_t rc = MFAUsers(h, site, mfaId, type, key, err))
        return SetOut(error, err), rc;
    std::lock_guard<std::mutex> guard(g_administrators);
    g_mfaUsers[key].clear();
    return RS_OK;
}

// ---------------------------------------------------------------- tenants

// A new random key: the secret a tenant broker accepts (JoinHashType Secret) or a tenant's registration hash (Tenant).
RS_EXPORT BOOL Sett_GenerateHash(uint64_t h, uint32_t type, char16_t** hash)
{
    uint32_t user, site;
    unsigned char bytes[32];
    if (Connection(h, user, site) || type > 1 || RAND_bytes(bytes, sizeof bytes) != 1)
        return SetOut(hash, ""), 0;
    static const char* hex = "0123456789abcdef";
    std::string text;
    for (unsigned char b : bytes)
        text += hex[b >> 4], text += hex[b & 15];
    SetOut(hash, text);
    return 1;
}

// ---------------------------------------------------------------- SAML identity providers

// A new identity provider filled from a SAML metadata file: its entity id, signing certificate and sign-on/-out URLs.
// The farm reaches no other machine, so metadata behind a URL is refused.
RS_EXPORT uint32_t Sett_ImportIDP(uint64_t h, LPCWSTR path, BOOL url, UnicodeBuffer* idp, UnicodeBuffer* error)
{
    std::string file = ToUtf8(path);
    if (url)
        return SetBuf(idp, "<RootXML/>"), SetBuf(error, "Cannot read " + file + ": the farm on this machine reaches no other server."), RS_Generic;
    UnicodeBuffer data{}, err{};
    uint32_t rc = Sett_GetNewListObj(h, 81 /* SAMLIDP */, u"", 0, &data, 0, &err);
    Xml doc(Take(data.data));
    std::string msg = Take(err.data);
    if (rc)
        return SetBuf(idp, "<RootXML/>"), SetBuf(error, msg), rc;
    xmlDocPtr metadata = xmlReadFile(file.c_str(), nullptr, XML_PARSE_NONET | XML_PARSE_NOERROR | XML_PARSE_NOWARNING);
    xmlNodePtr entity = First((xmlNodePtr)metadata, "EntityDescriptor");
    if (!entity || !First(entity, "IDPSSODescriptor"))
    {
        xmlFreeDoc(metadata);
        return SetBuf(idp, "<RootXML/>"), SetBuf(error, "The file " + file + " holds no SAML identity provider metadata."), RS_GetObj;
    }
    auto set = [&](const char* node, const std::string& value) { xmlNodeSetContent(Child(doc.Root(), node), BAD_CAST Esc(value).c_str()); };
    set("IDPEntityID", Attr(entity, "entityID"));
    set("IDPPublicKey", Text(First(entity, "X509Certificate")));
    set("SignOnUrl", Attr(First(entity, "SingleSignOnService"), "Location"));
    set("SignOutUrl", Attr(First(entity, "SingleLogoutService"), "Location"));
    xmlFreeDoc(metadata);
    SetBuf(idp, Dump(doc.Root()));
    return RS_OK;
}
