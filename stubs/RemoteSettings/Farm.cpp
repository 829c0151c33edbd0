// Stand-in for RemoteSettings.dll, the RAS farm's native API: one farm kept in memory per process.
// It starts as a new farm does: one site (id 1, named after this machine) and the default objects of
// each table, read from the data files in RemoteSettings.farm/ beside this library:
//   tables/<table id>.xml        a complete new object of a table (Sett_GetNewListObj), or
//   tables/<table id>-<type>.xml one per sub-type of a table with several kinds (or one template whose root's
//                                attribute typeNode="X" names the node that gets the sub-type asked for)
//   defaults/<default type>.xml  the default settings of a site (Sett_GetDefaultListObj)
//   gentables/<table id>.xml     the settings of a general table (Sett_GetGenTable)
//   pub/<pub type>.xml           a new published item (Sett_GetNewPubObj)
//   statuses/<object type>.xml   the status of one object; its root's attribute table="N" names the
//                                table whose objects it reports (ID, Server and SiteID are filled in; a node
//                                with the attribute from="X" takes the object's own node X, from="X/Y" the Y in its X)
//   licence.xml                  the farm's licence record (not activated)
//   workarea<id>.jpg             a work area image of the themes (Sett_GetWorkAreaImagePath)
// Adding a table is adding its data file. The farm administrator is the user named by the environment
// variable RAS_FARM_ADMIN (default "administrator") with the password in RAS_FARM_PASSWORD
// (default "Passw0rd"); the farm answers only for this machine (localhost, 127.0.0.1, ::1, its host name).
#include "RemoteSettings.h"

#include <openssl/rand.h>

#include <dlfcn.h>
#include <strings.h>
#include <unistd.h>

#include <algorithm>
#include <atomic>
#include <cstdlib>
#include <cstring>
#include <ctime>
#include <fstream>
#include <functional>
#include <map>
#include <mutex>
#include <sstream>
#include <thread>
#include <vector>

// ---------------------------------------------------------------- strings

std::string ToUtf8(LPCWSTR s)
{
    std::string out;
    if (!s)
        return out;
    for (size_t i = 0; s[i]; ++i)
    {
        uint32_t c = s[i];
        if (c >= 0xD800 && c <= 0xDBFF && s[i + 1] >= 0xDC00 && s[i + 1] <= 0xDFFF)
            c = 0x10000 + ((c - 0xD800) << 10) + (s[++i] - 0xDC00);
        if (c < 0x80)
            out += (char)c;
        else if (c < 0x800)
            out += (char)(0xC0 | (c >> 6)), out += (char)(0x80 | (c & 0x3F));
        else if (c < 0x10000)
            out += (char)(0xE0 | (c >> 12)), out += (char)(0x80 | ((c >> 6) & 0x3F)), out += (char)(0x80 | (c & 0x3F));
        else
            out += (char)(0xF0 | (c >> 18)), out += (char)(0x80 | ((c >> 12) & 0x3F)),
                out += (char)(0x80 | ((c >> 6) & 0x3F)), out += (char)(0x80 | (c & 0x3F));
    }
    return out;
}

std::u16string ToUtf16(const std::string& s)
{
    std::u16string out;
    for (size_t i = 0; i < s.size();)
    {
        unsigned char b = s[i];
        uint32_t c;
        int n;
        if (b < 0x80) c = b, n = 1;
        else if ((b >> 5) == 6) c = b & 0x1F, n = 2;
        else if ((b >> 4) == 14) c = b & 0x0F, n = 3;
        else c = b & 0x07, n = 4;
        for (int k = 1; k < n && i + k < s.size(); ++k)
            c = (c << 6) | (s[i + k] & 0x3F);
        i += n;
        if (c >= 0x10000)
            c -= 0x10000, out += (char16_t)(0xD800 + (c >> 10)), out += (char16_t)(0xDC00 + (c & 0x3FF));
        else
            out += (char16_t)c;
    }
    return out;
}

char16_t* Dup16(const std::string& utf8)
{
    std::u16string w = ToUtf16(utf8);
    char16_t* p = (char16_t*)malloc((w.size() + 1) * sizeof(char16_t));
    memcpy(p, w.c_str(), (w.size() + 1) * sizeof(char16_t));
    return p;
}

void SetOut(char16_t** out, const std::string& utf8)
{
    if (out)
        *out = Dup16(utf8);
}

void SetBuf(UnicodeBuffer* buf, const std::string& utf8)
{
    if (!buf)
        return;
    buf->data = Dup16(utf8);
    buf->length = (uint32_t)ToUtf16(utf8).size();
}

using rs::Esc;
using rs::SameName;

// ---------------------------------------------------------------- XML

using XmlDoc = rs::Xml;
using rs::Attr;
using rs::Child;
using rs::Dump;
using rs::Num;
using rs::Text;

static void SetChild(xmlNodePtr parent, const char* name, const std::string& value)
{
    if (xmlNodePtr n = Child(parent, name))
        xmlNodeSetContent(n, BAD_CAST Esc(value).c_str());
}

// ---------------------------------------------------------------- data files and settings

static std::string LibDir()
{
    Dl_info info;
    if (dladdr((void*)&LibDir, &info) && info.dli_fname)
    {
        std::string p = info.dli_fname;
        size_t slash = p.rfind('/');
        return slash == std::string::npos ? "." : p.substr(0, slash);
    }
    return ".";
}

bool ReadFile(const std::string& path, std::string& bytes)
{
    std::ifstream f(path, std::ios::binary);
    if (!f)
        return false;
    std::stringstream ss;
    ss << f.rdbuf();
    bytes = ss.str();
    return true;
}

bool ReadData(const std::string& rel, std::string& text) { return ReadFile(LibDir() + "/RemoteSettings.farm/" + rel, text); }

static std::string Env(const char* name, const char* def)
{
    const char* v = getenv(name);
    return v && *v ? v : def;
}

std::string HostName()
{
    char h[256] = {0};
    gethostname(h, sizeof(h) - 1);
    return h;
}

bool IsThisMachine(const std::string& server)
{
    std::string s = server;
    size_t colon = s.find(':');
    if (colon != std::string::npos && s.find(':', colon + 1) == std::string::npos)
        s = s.substr(0, colon); // host:port
    std::string host = HostName();
    std::string shortHost = host.substr(0, host.find('.'));
    return SameName(s, "localhost") || s == "127.0.0.1" || s == "::1" || SameName(s, host) || SameName(s, shortHost) ||
           SameName(s.substr(0, s.find('.')), shortHost);
}

std::string FarmAdmin() { return Env("RAS_FARM_ADMIN", "administrator"); }

static bool CheckCredentials(const std::string& user, const std::string& password)
{
    std::string admin = FarmAdmin();
    return !user.empty() && (SameName(user, admin) || SameName(AccountName(user), admin)) && password == Env("RAS_FARM_PASSWORD", "Passw0rd");
}

// ---------------------------------------------------------------- the farm

typedef void (*NotifCallback)(LPCWSTR peSession, uint32_t type, uint32_t id, LPCWSTR param, LPCWSTR data);
typedef void (*LogCallback)(LPCWSTR msg, int32_t level);

struct Session
{
    uint32_t id;
    std::string user, peSession, server;
    uint32_t site, language;
    uint32_t logonTime;
};

struct Object
{
    uint32_t id = 0, site = 0, type = 0, parent = 0, previous = 0;
    std::string name, data, sid;
    std::string adminCreate, adminLastMod;
    uint32_t timeCreate = 0, timeLastMod = 0;
    uint64_t lockedBy = 0;
};

struct Table
{
    uint32_t nextId = 1;
    std::map<uint32_t, Object> objects;
};

static std::recursive_mutex g_lock;
static NotifCallback g_notif = nullptr;
static LogCallback g_log = nullptr;
static bool g_debug = false;
static bool g_created = false;
static std::map<uint64_t, Session> g_sessions;
static uint64_t g_nextHandle = 0x52415300;
static uint32_t g_nextSessionId = 1;
static std::map<uint32_t, Table> g_tables;                      // list objects per table id
static Table g_pubs;                                            // published items
static std::map<std::pair<uint32_t, uint32_t>, Object> g_gen;   // general tables per (table, site)
static std::map<std::pair<uint32_t, uint32_t>, Object> g_defs;  // default objects per (type, site)
static uint32_t g_settingsId = 1;
static bool g_pendingChanges = false;
static std::string g_farmGuid;

enum : uint32_t { TableSite = 9, TableClientRules = 30, TableAdmin = 33, TableReporting = 29, TableTenants = 78, TableNotification = 49 };

static bool SiteLess(uint32_t table) { return table == TableSite || table == TableClientRules || table == TableTenants || table == TableAdmin; }

// The tables whose objects the engine orders (RASListObjWithOrder, a broker's priority): brokers and logon hours keep
// their place as Priority, client policies as Order; 0 is the first.
const char* OrderNode(uint32_t table) { return table == 7 /* ConnectionBroker */ || table == 98 /* LogonHours */ ? "Priority" : table == TableClientRules ? "Order" : nullptr; }
static bool FarmWideDefault(uint32_t type) { return type == 0x31 || type == 0x5c || type == 0x70; }

static uint32_t Now() { return (uint32_t)time(nullptr); }

static std::string NewTemplate(uint32_t table, uint32_t type, const std::string& name, uint32_t site, std::string& doc)
{
    if (!(type && ReadData("tables/" + std::to_string(table) + "-" + std::to_string(type) + ".xml", doc)) &&
        !ReadData("tables/" + std::to_string(table) + ".xml", doc))
        return "The farm has no template for objects of table " + std::to_string(table);
    XmlDoc x(doc);
    if (!x.Root())
        return "The template for table " + std::to_string(table) + " is not well-formed";
    if (!name.empty())
        SetChild(x.Root(), "Name", name), SetChild(x.Root(), "Server", name), SetChild(x.Root(), "UIName", name); // servers (gateways, brokers) are named by Server, schedules by UIName
    if (xmlChar* typeNode = xmlGetProp(x.Root(), BAD_CAST "typeNode")) // the node that holds the sub-type asked for
        SetChild(x.Root(), (const char*)typeNode, std::to_string(type)), xmlUnsetProp(x.Root(), BAD_CAST "typeNode"), xmlFree(typeNode);
    SetChild(x.Root(), "SiteID", std::to_string(site));
    SetChild(x.Root(), "Start", std::to_string(Now())), SetChild(x.Root(), "End", std::to_string(Now())); // a new schedule starts now
    doc = Dump(x.Root());
    return "";
}

static Object* AddObject(Table& t, uint32_t site, const std::string& name, const std::string& data, const std::string& admin)
{
    Object o;
    o.id = t.nextId++;
    o.site = site;
    o.name = name;
    o.data = data;
    o.adminCreate = o.adminLastMod = admin;
    o.timeCreate = o.timeLastMod = Now();
    g_pendingChanges = true;
    return &(t.objects[o.id] = o);
}

// An administrator's name, SID and type are kept in its data as the broker keeps them.
static void SetAdminFields(Object* o, const std::string& name, const std::string& sid, uint32_t type)
{
    XmlDoc x(o->data);
    SetChild(x.Root(), "AdminName", name);
    SetChild(x.Root(), "SID", sid);
    SetChild(x.Root(), "AdminType", std::to_string(type));
    o->data = Dump(x.Root());
    o->name = name;
    o->sid = sid;
}

// The farm as a new one starts: one site and the farm administrator.
static void CreateFarm()
{
    if (g_created)
        return;
    g_created = true;
    unsigned char g[16];
    RAND_bytes(g, sizeof g);
    char guid[40];
    snprintf(guid, sizeof guid, "%02x%02x%02x%02x-%02x%02x-%02x%02x-%02x%02x-%02x%02x%02x%02x%02x%02x", g[0], g[1], g[2], g[3], g[4], g[5],
             g[6], g[7], g[8], g[9], g[10], g[11], g[12], g[13], g[14], g[15]);
    g_farmGuid = guid;
    std::string doc;
    std::string admin = FarmAdmin();
    if (NewTemplate(TableSite, 0, HostName(), 0, doc).empty())
    {
        XmlDoc x(doc);
        SetChild(x.Root(), "Master", "1");
        AddObject(g_tables[TableSite], 0, HostName(), Dump(x.Root()), admin);
    }
    g_tables[TableAdmin].nextId = 100; // administrator ids start at 100
    if (NewTemplate(7 /* ConnectionBroker */, 0, "", 1, doc).empty()) // the site's primary broker is this machine
    {
        XmlDoc x(doc);
        SetChild(x.Root(), "Server", HostName());
        AddObject(g_tables[7], 1, HostName(), Dump(x.Root()), admin);
    }
    if (NewTemplate(TableAdmin, 0, admin, 0, doc).empty())
        SetAdminFields(AddObject(g_tables[TableAdmin], 0, admin, doc, admin), admin, AccountSid(admin), 0);
    g_pendingChanges = false;
}

static Session* FindSession(uint64_t h)
{
    CreateFarm();
    auto it = g_sessions.find(h);
    return it == g_sessions.end() ? nullptr : &it->second;
}

static std::string AdminXml(const Object& o)
{
    return "<RootXML><AdminCreate>" + Esc(o.adminCreate) + "</AdminCreate><AdminLastMod>" + Esc(o.adminLastMod) + "</AdminLastMod><TimeCreate>" +
           std::to_string(o.timeCreate) + "</TimeCreate><TimeLastMod>" + std::to_string(o.timeLastMod) + "</TimeLastMod></RootXML>";
}

static std::string LockedMessage(const Object& o)
{
    auto it = g_sessions.find(o.lockedBy);
    return "The object is being edited by " + (it == g_sessions.end() ? std::string("another administrator") : it->second.user) + ".";
}

static uint32_t Lock(Object& o, uint64_t h, std::string& err)
{
    if (o.lockedBy && o.lockedBy != h && g_sessions.count(o.lockedBy))
        return err = LockedMessage(o), RS_ObjLocked;
    o.lockedBy = h;
    return RS_OK;
}

static uint32_t CheckWellFormed(const std::string& data, std::string& canonical, std::string& err)
{
    XmlDoc x(data);
    if (!x.Root())
        return err = "The object's data is not well-formed XML.", RS_UpdateObj;
    canonical = Dump(x.Root());
    return RS_OK;
}

static Object* FindByName(Table& t, uint32_t table, uint32_t site, const std::string& name, uint32_t exceptId = 0)
{
    for (auto& kv : t.objects)
        if (kv.first != exceptId && SameName(kv.second.name, name) && (SiteLess(table) || kv.second.site == site))
            return &kv.second;
    return nullptr;
}

static Object* FindById(uint32_t table, uint32_t id)
{
    if (table == 74) // published items (RASObject.PubGlobal) are locked and unlocked by their table as well
        return g_pubs.objects.count(id) ? &g_pubs.objects[id] : nullptr;
    auto t = g_tables.find(table);
    if (t == g_tables.end())
        return nullptr;
    auto o = t->second.objects.find(id);
    return o == t->second.objects.end() ? nullptr : &o->second;
}

static void Release(uint64_t h)
{
    for (auto& t : g_tables)
        for (auto& o : t.second.objects)
            if (o.second.lockedBy == h) o.second.lockedBy = 0;
    for (auto& o : g_pubs.objects)
        if (o.second.lockedBy == h) o.second.lockedBy = 0;
    for (auto& o : g_gen)
        if (o.second.lockedBy == h) o.second.lockedBy = 0;
    for (auto& o : g_defs)
        if (o.second.lockedBy == h) o.second.lockedBy = 0;
}

// Notifications arrive as the broker's would: on another thread, in order, after the call that caused them.
struct Notification
{
    uint32_t type, id;
    std::string param, data;
};

static void Notify(const std::string& peSession, std::vector<Notification> notifications)
{
    NotifCallback cb = g_notif;
    if (!cb)
        return;
    std::thread([=] {
        std::u16string session = ToUtf16(peSession);
        for (const Notification& n : notifications)
        {
            std::u16string p = ToUtf16(n.param), d = ToUtf16(n.data);
            cb(session.c_str(), n.type, n.id, p.c_str(), n.data.empty() ? nullptr : d.c_str());
        }
    }).detach();
}

static uint32_t SessionSite(Session* s, uint32_t site) { return site ? site : s->site; }

#define SESSION(h, errOut)                                              \
    std::lock_guard<std::recursive_mutex> guard(g_lock);                \
    Session* s = FindSession(h);                                        \
    if (!s)                                                             \
        return errOut("The session is not logged on to the farm."), RS_NotLoggedIn;

// ---------------------------------------------------------------- start-up, logs

RS_EXPORT BOOL Sett_Init(void* notif, void* log, BOOL debug)
{
    std::lock_guard<std::recursive_mutex> guard(g_lock);
    g_notif = (NotifCallback)notif;
    g_log = (LogCallback)log;
    g_debug = debug;
    xmlInitParser();
    CreateFarm();
    return 1;
}

RS_EXPORT void Sett_Shutdown()
{
    std::lock_guard<std::recursive_mutex> guard(g_lock);
    g_notif = nullptr;
    g_log = nullptr;
    g_sessions.clear();
}

RS_EXPORT void Sett_EnableDebugLogs(BOOL debug) { g_debug = debug; }

RS_EXPORT BOOL Sett_WebAdminLogs(uint32_t level)
{
    g_debug = level >= 3;
    return 1;
}

// The farm's log: echoed to the engine's log callback while debug logs are on.
RS_EXPORT BOOL Sett_NativeLog(uint32_t level, uint32_t code, LPCWSTR msg)
{
    LogCallback cb = g_log;
    if (g_debug && cb && msg)
        cb(msg, 2 /* Debug */);
    if (msg)
        AgentLog(level, ToUtf8(msg)); // this machine's broker keeps it in its log
    return 1;
}

RS_EXPORT void Sett_FreeMem(void* p) { free(p); }

RS_EXPORT void Sett_GetVersion(BOOL semVer, char16_t** version) { SetOut(version, semVer ? FarmVersion : FarmVersion + std::string(" (build 27432)")); }

RS_EXPORT BOOL Sett_RemoteGetVersion(uint64_t h, LPCWSTR server, char16_t** version, char16_t** err)
{
    if (!IsThisMachine(ToUtf8(server)))
        return SetOut(err, "Cannot reach " + ToUtf8(server) + ": the farm runs on this machine only."), 0;
    Sett_GetVersion(0, version);
    return 1;
}

RS_EXPORT uint32_t Sett_GetRASServerInstallationPath(char16_t** path) { return SetOut(path, LibDir() + "/RemoteSettings.farm"), RS_OK; } // with its default theme images
RS_EXPORT uint32_t Sett_GetRASBinPath(char16_t** path) { return SetOut(path, LibDir() + "/RemoteSettings.farm/"), RS_OK; } // with its predefined lists

// A work area image of the user portal's themes (WorkAreaImage 0: a solid colour, 1-5: the stock images), a file of the
// installation folder (plain ones here: workarea<id>.jpg).
RS_EXPORT uint32_t Sett_GetWorkAreaImagePath(char16_t** path, uint32_t imageId, BOOL png, char16_t** err)
{
    std::string file = "workarea" + std::to_string(imageId) + (png ? ".png" : ".jpg"), bytes;
    if (!ReadData(file, bytes))
        return SetOut(err, "The installation folder holds no work area image " + std::to_string(imageId) + "."), RS_GetObj;
    return SetOut(path, LibDir() + "/RemoteSettings.farm/" + file), RS_OK;
}

// ---------------------------------------------------------------- logon

RS_EXPORT uint64_t Sett_Connect(int32_t logonType, LPCWSTR username, LPCWSTR password, LPCWSTR server, LPCWSTR peSession, uint32_t language,
                                uint32_t* siteId, char16_t** connectedServer, char16_t** brokerList, char16_t** err, uint32_t* errorCode,
                                uint32_t retries, BOOL force)
{
    std::lock_guard<std::recursive_mutex> guard(g_lock);
    CreateFarm();
    std::string servers = ToUtf8(server), match;
    std::stringstream list(servers);
    for (std::string item; std::getline(list, item, ';');)
    {
        item.erase(0, item.find_first_not_of(" ,"));
        item.erase(item.find_last_not_of(" ,") + 1);
        if (match.empty() && IsThisMachine(item))
            match = item;
    }
    if (match.empty())
    {
        SetOut(err, "Cannot connect to " + servers + ": no RAS Connection Broker answers there (the farm runs on this machine only).");
        if (errorCode) *errorCode = RS_ConnectionFailed;
        return 0;
    }
    if (!CheckCredentials(ToUtf8(username), ToUtf8(password)))
    {
        SetOut(err, "Logon failed: the user name or password is incorrect.");
        if (errorCode) *errorCode = RS_Logon;
        return 0;
    }
    uint64_t h = g_nextHandle++;
    g_sessions[h] = Session{g_nextSessionId++, ToUtf8(username), ToUtf8(peSession), match, 1, language, Now()};
    if (siteId) *siteId = 1;
    SetOut(connectedServer, match);
    SetOut(brokerList, match);
    if (errorCode) *errorCode = RS_OK;
    return h;
}

RS_EXPORT uint32_t Sett_Disconnect(uint64_t h, BOOL logOff)
{
    std::lock_guard<std::recursive_mutex> guard(g_lock);
    if (!g_sessions.count(h))
        return RS_NotLoggedIn;
    Release(h);
    g_sessions.erase(h);
    return RS_OK;
}

RS_EXPORT BOOL Sett_IsUserALocalAdmin(LPCWSTR username, LPCWSTR password) { return CheckCredentials(ToUtf8(username), ToUtf8(password)); }

RS_EXPORT uint32_t Sett_SetLanguage(uint64_t h, uint32_t language)
{
    std::lock_guard<std::recursive_mutex> guard(g_lock);
    Session* s = FindSession(h);
    if (!s)
        return RS_NotLoggedIn;
    s->language = language;
    return RS_OK;
}

static uint32_t AdminId(const std::string& user) // 0: no administrator account
{
    for (auto& o : g_tables[TableAdmin].objects)
        if (SameName(o.second.name, AccountName(user)) || SameName(o.second.sid, user))
            return o.first;
    return 0;
}

RS_EXPORT uint32_t Sett_GetConnectionInfo(uint64_t h, BOOL refresh, UnicodeBuffer* info)
{
    std::lock_guard<std::recursive_mutex> guard(g_lock);
    Session* s = FindSession(h);
    if (!s)
        return SetBuf(info, "<RootXML/>"), RS_NotLoggedIn;
    std::string host = HostName(), domain = host.find('.') == std::string::npos ? "WORKGROUP" : host.substr(host.find('.') + 1);
    Object* site = FindById(TableSite, s->site);
    SetBuf(info, "<RootXML><UserID>" + std::to_string(AdminId(s->user)) + "</UserID><SaveSett>" + (g_pendingChanges ? "1" : "0") +
                     "</SaveSett><ConnSiteID>" + std::to_string(s->site) + "</ConnSiteID><SettingsID>" + std::to_string(g_settingsId) +
                     "</SettingsID><SessID>" + std::to_string(s->id) + "</SessID><ConnSvr>" + Esc(s->server) + "</ConnSvr><LicensingSvr>" +
                     Esc(s->server) + "</LicensingSvr><IsPrimaryPA>1</IsPrimaryPA><IsLicensingSvr>1</IsLicensingSvr><FarmInfo><Domain>" +
                     Esc(domain) + "</Domain><FarmName>" + Esc(site ? site->name : host) + "</FarmName><FarmGUID>" + g_farmGuid +
                     "</FarmGUID></FarmInfo></RootXML>");
    return RS_OK;
}

RS_EXPORT uint32_t Sett_GetAdminSessionEntries(uint64_t h, uint32_t siteId, BOOL includeAll, char16_t** data, char16_t** err)
{
    SESSION(h, [&](const char* m) { SetOut(err, m); });
    std::string host = HostName(), xml = "<ItemList>";
    for (auto& kv : g_sessions)
    {
        const Session& a = kv.second;
        xml += "<Item><ID>" + std::to_string(a.id) + "</ID><RootXML><SiteID>" + std::to_string(a.site) + "</SiteID><UserID>" +
               std::to_string(AdminId(a.user)) + "</UserID><IP>16777343</IP><State>0</State><ComputerName>" + Esc(host) +
               "</ComputerName><Lang>" + std::to_string(a.language) + "</Lang><Time>" + std::to_string(a.logonTime) + "</Time></RootXML></Item>";
    }
    SetOut(data, xml + "</ItemList>");
    return RS_OK;
}

RS_EXPORT uint32_t Sett_LogOffAdmin(uint64_t h, uint32_t sessionId, char16_t** err)
{
    SESSION(h, [&](const char* m) { SetOut(err, m); });
    for (auto& kv : g_sessions)
        if (kv.second.id == sessionId)
        {
            uint64_t handle = kv.first;
            Notify(kv.second.peSession, {{2 /* LogoffNotif */, sessionId, "Logged off by " + s->user, ""}});
            Release(handle);
            g_sessions.erase(handle);
            return RS_OK;
        }
    return SetOut(err, "No admin session has id " + std::to_string(sessionId) + "."), RS_GetObj;
}

// Apply: the settings get a new version and the broker reports them applied (SyncNotif, id 12).
RS_EXPORT uint32_t Sett_ApplySettings(uint64_t h, char16_t** err, BOOL waitAllSiteBrokers)
{
    SESSION(h, [&](const char* m) { SetOut(err, m); });
    ++g_settingsId;
    g_pendingChanges = false;
    std::vector<Notification> n = {{1 /* SyncNotif */, 12, "Settings applied (version " + std::to_string(g_settingsId) + ").", ""}};
    if (waitAllSiteBrokers) // every site's brokers (this farm has one) synced
        n.push_back({4 /* SyncNotifFromAllSites */, 0, "", "<RootXML><SettingsID>" + std::to_string(g_settingsId) +
                                                         "</SettingsID><ErrCode>0</ErrCode><SettingsSuperseded>0</SettingsSuperseded></RootXML>"});
    Notify(s->peSession, n);
    return RS_OK;
}

// ---------------------------------------------------------------- settings export and import

// A settings file holds the farm's objects: every table, the published items, the general tables and the default
// objects, each with its fields and its data (as text). Importing one replaces them and, as the farm does after an
// import, logs every administrator's session off.
static void ExportObject(xmlNodePtr parent, const char* element, const Object& o, const char* key = nullptr, uint32_t k1 = 0, uint32_t k2 = 0)
{
    xmlNodePtr n = xmlNewTextChild(parent, nullptr, BAD_CAST element, BAD_CAST o.data.c_str());
    const std::pair<const char*, std::string> fields[] = {
        {"id", std::to_string(o.id)}, {"site", std::to_string(o.site)}, {"type", std::to_string(o.type)}, {"parent", std::to_string(o.parent)},
        {"previous", std::to_string(o.previous)}, {"name", o.name}, {"sid", o.sid}, {"adminCreate", o.adminCreate},
        {"adminLastMod", o.adminLastMod}, {"timeCreate", std::to_string(o.timeCreate)}, {"timeLastMod", std::to_string(o.timeLastMod)},
        {"key", key ? std::to_string(k1) + ":" + std::to_string(k2) : ""}};
    for (const auto& f : fields)
        xmlNewProp(n, BAD_CAST f.first, BAD_CAST f.second.c_str());
}

static Object ImportObject(xmlNodePtr n)
{
    Object o;
    o.id = Num(Attr(n, "id")), o.site = Num(Attr(n, "site")), o.type = Num(Attr(n, "type"));
    o.parent = Num(Attr(n, "parent")), o.previous = Num(Attr(n, "previous"));
    o.name = Attr(n, "name"), o.sid = Attr(n, "sid"), o.adminCreate = Attr(n, "adminCreate"), o.adminLastMod = Attr(n, "adminLastMod");
    o.timeCreate = Num(Attr(n, "timeCreate")), o.timeLastMod = Num(Attr(n, "timeLastMod"));
    o.data = Text(n);
    return o;
}

RS_EXPORT uint32_t Sett_Export(uint64_t h, LPCWSTR path, int32_t flag, uint32_t timeout, char16_t** err)
{
    SESSION(h, [&](const char* m) { SetOut(err, m); });
    xmlDocPtr doc = xmlNewDoc(BAD_CAST "1.0");
    xmlNodePtr root = xmlNewNode(nullptr, BAD_CAST "RASSettings");
    xmlDocSetRootElement(doc, root);
    auto table = [&](const char* element, uint32_t id, const Table& t) {
        xmlNodePtr n = xmlNewChild(root, nullptr, BAD_CAST element, nullptr);
        xmlNewProp(n, BAD_CAST "id", BAD_CAST std::to_string(id).c_str());
        xmlNewProp(n, BAD_CAST "nextId", BAD_CAST std::to_string(t.nextId).c_str());
        for (const auto& kv : t.objects)
            ExportObject(n, "Object", kv.second);
    };
    for (const auto& kv : g_tables)
        table("Table", kv.first, kv.second);
    table("Pubs", 0, g_pubs);
    for (const auto& kv : g_gen)
        ExportObject(root, "General", kv.second, "key", kv.first.first, kv.first.second);
    for (const auto& kv : g_defs)
        ExportObject(root, "Default", kv.second, "key", kv.first.first, kv.first.second);
    int written = xmlSaveFormatFileEnc(ToUtf8(path).c_str(), doc, "UTF-8", 1);
    xmlFreeDoc(doc);
    if (written < 0)
        return SetOut(err, "Cannot write the settings file " + ToUtf8(path) + "."), RS_ExportFailed;
    return RS_OK;
}

RS_EXPORT uint32_t Sett_Import(uint64_t h, LPCWSTR path, int32_t flag, char16_t** err)
{
    SESSION(h, [&](const char* m) { SetOut(err, m); });
    std::string text;
    ReadFile(ToUtf8(path), text);
    XmlDoc x(text);
    if (!x.Root() || strcmp((const char*)x.Root()->name, "RASSettings") != 0)
        return SetOut(err, ToUtf8(path) + " is not a settings file of the farm."), RS_ImportFailed;
    std::map<uint32_t, Table> tables;
    Table pubs;
    std::map<std::pair<uint32_t, uint32_t>, Object> gen, defs;
    for (xmlNodePtr n = x.Root()->children; n; n = n->next)
    {
        std::string element = n->type == XML_ELEMENT_NODE ? (const char*)n->name : "", key = Attr(n, "key");
        std::pair<uint32_t, uint32_t> k(Num(key), Num(key.substr(key.find(':') + 1)));
        if (element == "Table" || element == "Pubs")
        {
            Table& t = element == "Pubs" ? pubs : tables[Num(Attr(n, "id"))];
            t.nextId = Num(Attr(n, "nextId"));
            for (xmlNodePtr o = n->children; o; o = o->next)
                if (o->type == XML_ELEMENT_NODE)
                    t.objects[Num(Attr(o, "id"))] = ImportObject(o);
        }
        else if (element == "General" || element == "Default")
            (element == "General" ? gen : defs)[k] = ImportObject(n);
    }
    g_tables.swap(tables), g_pubs = pubs, g_gen.swap(gen), g_defs.swap(defs);
    g_pendingChanges = false;
    for (const auto& kv : g_sessions)
        Notify(kv.second.peSession, {{2 /* LogoffNotif */, 0, "The farm's settings were imported by " + s->user + ".", ""}});
    return RS_OK;
}

// ---------------------------------------------------------------- list objects

RS_EXPORT uint32_t Sett_GetNewListObj(uint64_t h, uint32_t table, LPCWSTR name, uint32_t siteId, UnicodeBuffer* data, uint32_t type, UnicodeBuffer* err)
{
    SESSION(h, [&](const char* m) { SetBuf(data, "<RootXML/>"); SetBuf(err, m); });
    std::string doc, msg = NewTemplate(table, type, ToUtf8(name), SiteLess(table) ? 0 : SessionSite(s, siteId), doc);
    if (!msg.empty())
        return SetBuf(data, "<RootXML/>"), SetBuf(err, msg), RS_GetObj;
    SetBuf(data, doc);
    return RS_OK;
}

RS_EXPORT BOOL Sett_GetDefSettings(uint64_t h, uint32_t table, LPCWSTR name, uint32_t siteId, UnicodeBuffer* data, uint32_t type, UnicodeBuffer* err)
{
    return Sett_GetNewListObj(h, table, name, siteId, data, type, err) == RS_OK;
}

static uint32_t SaveNew(Session* s, uint32_t table, const std::string& name, LPCWSTR data, uint32_t siteId, uint32_t* id, std::string& err)
{
    uint32_t site = SiteLess(table) ? 0 : SessionSite(s, siteId);
    if (name.empty())
        return err = "The name must not be empty.", RS_CreateObj;
    if (table >= 2016 && table <= 2020) // Azure's own objects (resource groups, locations, VM sizes, networks)
        return err = "The farm on this machine cannot reach Azure, where these objects are made.", RS_CreateObj;
    if (table != TableSite && !SiteLess(table) && !FindById(TableSite, site))
        return err = "Site " + std::to_string(site) + " does not exist.", RS_InvalidSite;
    Table& t = g_tables[table];
    if (table != TableNotification && FindByName(t, table, site, name)) // every notification is named alike
        return err = "An object named '" + name + "' already exists.", RS_AlreadyThere;
    std::string canonical;
    if (CheckWellFormed(ToUtf8(data), canonical, err))
        return RS_CreateObj;
    XmlDoc x(canonical);
    if (!SiteLess(table))
        SetChild(x.Root(), "SiteID", std::to_string(site));
    if (const char* order = OrderNode(table)) // a new object comes last in its site's order (a farm-wide table's objects have site 0; 0 is a site's primary broker)
        SetChild(x.Root(), order, std::to_string(std::count_if(t.objects.begin(), t.objects.end(), [site](auto& kv) { return kv.second.site == site; })));
    canonical = Dump(x.Root());
    Object* o = AddObject(t, site, name, canonical, s->user);
    if (id) *id = o->id;
    return RS_OK;
}

RS_EXPORT uint32_t Sett_SaveNewListObj(uint64_t h, uint32_t table, LPCWSTR name, LPCWSTR data, int32_t installFlags, LPCWSTR rdsUsersSids,
                                       LPCWSTR username, LPCWSTR password, uint32_t siteId, uint32_t* id, char16_t** err)
{
    SESSION(h, [&](const char* m) { SetOut(err, m); });
    std::string msg;
    uint32_t rc = SaveNew(s, table, ToUtf8(name), data, siteId, id, msg);
    if (rc)
        SetOut(err, msg);
    else if (installFlags & 0x1 /* Install */) // saved; the engine logs this as a warning
        SetOut(err, "The RAS agent was not installed on " + ToUtf8(name) + ": the farm on this machine cannot reach other servers.");
    return rc;
}

RS_EXPORT uint32_t Sett_GetListObjByID(uint64_t h, uint32_t table, uint32_t id, uint32_t onBehalfId, BOOL azureStatus, BOOL lock, char16_t** data,
                                       char16_t** adminData, uint32_t* siteId, char16_t** err)
{
    SESSION(h, [&](const char* m) { SetOut(err, m); });
    Object* o = FindById(table, id);
    if (!o)
        return RS_OK; // no data: the engine reports the object as not found
    std::string msg;
    if (lock && Lock(*o, h, msg))
        return SetOut(err, msg), RS_ObjLocked;
    SetOut(data, o->data);
    SetOut(adminData, AdminXml(*o));
    if (siteId) *siteId = o->site;
    return RS_OK;
}

uint32_t rs::Connection(uint64_t h, uint32_t& userId, uint32_t& siteId)
{
    UnicodeBuffer info{};
    uint32_t rc = Sett_GetConnectionInfo(h, 0, &info);
    XmlDoc x(Take(info.data));
    userId = Num(Child(x.Root(), "UserID"));
    siteId = Num(Child(x.Root(), "ConnSiteID"));
    return rc;
}

std::string rs::ObjectData(uint64_t h, uint32_t table, uint32_t id, BOOL lock, std::string& err)
{
    char16_t *data = nullptr, *admin = nullptr, *e = nullptr;
    uint32_t site = 0;
    uint32_t rc = Sett_GetListObjByID(h, table, id, 0, 0, lock, &data, &admin, &site, &e);
    err = Take(e);
    free(admin);
    std::string d = Take(data);
    return rc ? "" : d;
}

RS_EXPORT uint32_t Sett_GetListObjByName(uint64_t h, uint32_t table, LPCWSTR name, BOOL lock, uint32_t siteId, char16_t** data, char16_t** adminData,
                                         uint32_t* id, char16_t** err)
{
    SESSION(h, [&](const char* m) { SetOut(err, m); });
    Object* o = FindByName(g_tables[table], table, SessionSite(s, siteId), ToUtf8(name));
    if (id) *id = 0;
    if (!o)
        return RS_OK; // id 0: the engine reports the name as not found
    std::string msg;
    if (lock && Lock(*o, h, msg))
        return SetOut(err, msg), RS_ObjLocked;
    SetOut(data, o->data);
    SetOut(adminData, AdminXml(*o));
    if (id) *id = o->id;
    return RS_OK;
}

RS_EXPORT uint32_t Sett_GetListOfListObj(uint64_t h, uint32_t table, uint32_t siteId, char16_t** data, char16_t** adminData, char16_t** err)
{
    SESSION(h, [&](const char* m) { SetOut(err, m); });
    std::string items = "<ItemList>", admin = "<ItemList>";
    for (auto& kv : g_tables[table].objects)
        if (siteId == 0 || SiteLess(table) || kv.second.site == siteId)
        {
            std::string id = "<Item><ID>" + std::to_string(kv.first) + "</ID>";
            items += id + kv.second.data + "</Item>";
            admin += id + AdminXml(kv.second) + "</Item>";
        }
    SetOut(data, items + "</ItemList>");
    SetOut(adminData, admin + "</ItemList>");
    return RS_OK;
}

RS_EXPORT uint32_t Sett_GetUniqueName(uint64_t h, uint32_t table, LPCWSTR name, uint32_t siteId, char16_t** unique)
{
    std::lock_guard<std::recursive_mutex> guard(g_lock);
    Session* s = FindSession(h);
    if (!s)
        return RS_NotLoggedIn;
    std::string base = ToUtf8(name), candidate = base;
    for (int n = 1; FindByName(g_tables[table], table, SessionSite(s, siteId), candidate); ++n)
        candidate = base + " (" + std::to_string(n) + ")";
    SetOut(unique, candidate);
    return RS_OK;
}

static uint32_t SetObject(uint64_t h, Session* s, uint32_t table, uint32_t id, LPCWSTR name, LPCWSTR data, std::string& err)
{
    Object* o = FindById(table, id);
    if (!o)
        return err = "Object " + std::to_string(id) + " does not exist.", RS_UpdateObj;
    if (o->lockedBy && o->lockedBy != h && g_sessions.count(o->lockedBy))
        return err = LockedMessage(*o), RS_ObjLocked;
    std::string newName = name && *name ? ToUtf8(name) : o->name, canonical;
    if (table != TableNotification && FindByName(g_tables[table], table, o->site, newName, id))
        return err = "An object named '" + newName + "' already exists.", RS_AlreadyThere;
    if (CheckWellFormed(ToUtf8(data), canonical, err))
        return RS_UpdateObj;
    o->name = newName;
    o->data = canonical;
    o->adminLastMod = s->user;
    o->timeLastMod = Now();
    o->lockedBy = 0;
    g_pendingChanges = true;
    return RS_OK;
}

RS_EXPORT uint32_t Sett_RemoveListObj(uint64_t h, uint32_t table, LPCWSTR name, uint32_t id, BOOL uninstall, LPCWSTR agentName, LPCWSTR username,
                                      LPCWSTR password, char16_t** err);

RS_EXPORT uint32_t Sett_SetListObj(uint64_t h, uint32_t table, uint32_t id, uint32_t siteId, LPCWSTR name, uint32_t flags, LPCWSTR data, char16_t** err)
{
    if (flags & 0x20000000) // MarkForDelete (a broker, a site): no agent here to uninstall, so the object goes at once
        return Sett_RemoveListObj(h, table, name, id, 0, nullptr, nullptr, nullptr, err);
    SESSION(h, [&](const char* m) { SetOut(err, m); });
    std::string msg;
    uint32_t rc = SetObject(h, s, table, id, name, data, msg);
    if (rc)
        SetOut(err, msg);
    return rc;
}

RS_EXPORT uint32_t Sett_SetListObjWithUninstall(uint64_t h, uint32_t table, uint32_t id, uint32_t siteId, LPCWSTR name, uint32_t flags, LPCWSTR data,
                                                BOOL uninstall, LPCWSTR username, LPCWSTR password, char16_t** err)
{
    return Sett_SetListObj(h, table, id, siteId, name, flags, data, err);
}

// A host pool's data lists its members (SrvID/item_N). The ids given leave it, and join it when join is set (the farm maps
// each host to its pool, so the members then stand in the order of their ids); the members it keeps come back.
static std::vector<std::string> PoolMembers(std::string& data, const std::vector<std::string>& ids = {}, bool join = false)
{
    XmlDoc x(data);
    if (!x.Root())
        return {};
    xmlNodePtr list = Child(x.Root(), "SrvID");
    std::vector<std::string> members;
    for (xmlNodePtr n = Child(list, "item_0"); n; n = n->next)
        if (std::find(ids.begin(), ids.end(), Text(n)) == ids.end())
            members.push_back(Text(n));
    if (join)
    {
        members.insert(members.end(), ids.begin(), ids.end());
        std::sort(members.begin(), members.end(), [](const std::string& a, const std::string& b) { return Num(a) < Num(b); });
    }
    if (!list)
        list = xmlNewChild(x.Root(), nullptr, BAD_CAST "SrvID", nullptr);
    xmlNodeSetContent(list, nullptr); // its items are written anew
    for (size_t i = 0; i < members.size(); ++i)
        xmlNewChild(list, nullptr, BAD_CAST("item_" + std::to_string(i)).c_str(), BAD_CAST members[i].c_str());
    data = Dump(x.Root());
    return members;
}

// The map the engine hands lists the hosts being moved: they join the pool (or leave it, removeMembers), and as a host
// stands in one pool of its site, they leave the one they were in.
RS_EXPORT uint32_t Sett_UpdateRDSGroupMap(uint64_t h, uint32_t poolId, uint32_t siteId, BOOL removeMembers, LPCWSTR data, char16_t** err)
{
    SESSION(h, [&](const char* m) { SetOut(err, m); });
    Object* pool = FindById(19 /* RDSHostPool */, poolId);
    if (!pool)
        return SetOut(err, "Object " + std::to_string(poolId) + " does not exist."), RS_UpdateObj;
    if (pool->lockedBy && pool->lockedBy != h && g_sessions.count(pool->lockedBy))
        return SetOut(err, LockedMessage(*pool)), RS_ObjLocked;
    std::string moved = ToUtf8(data);
    std::vector<std::string> ids = PoolMembers(moved);
    for (auto& kv : g_tables[19].objects)
        if (kv.second.site == pool->site)
            PoolMembers(kv.second.data, ids, !removeMembers && kv.first == poolId);
    pool->adminLastMod = s->user, pool->timeLastMod = Now(), g_pendingChanges = true;
    return RS_OK;
}

RS_EXPORT uint32_t Sett_GetGroupIdForRDS(uint64_t h, uint32_t rdsId, uint32_t* groupId, char16_t** err)
{
    SESSION(h, [&](const char* m) { SetOut(err, m); });
    if (groupId) *groupId = 0;
    for (auto& kv : g_tables[19].objects)
    {
        XmlDoc x(kv.second.data);
        for (xmlNodePtr n = Child(Child(x.Root(), "SrvID"), "item_0"); n; n = n->next)
            if (Text(n) == std::to_string(rdsId))
                return *groupId = kv.first, RS_OK;
    }
    return RS_OK;
}

// A HALB virtual server's VRRP router id: the lowest (1-255) that no HALB of the site uses.
RS_EXPORT uint32_t Sett_HALBComputeVirtualRouterID(uint64_t h, uint64_t siteId, uint32_t* routerId, char16_t** err)
{
    SESSION(h, [&](const char* m) { SetOut(err, m); });
    std::vector<bool> used(256);
    for (auto& kv : g_tables[83 /* HALB */].objects)
        if (kv.second.site == SessionSite(s, (uint32_t)siteId))
        {
            XmlDoc x(kv.second.data);
            used[Num(Child(Child(x.Root(), "HALB"), "VRRPID")) & 0xFF] = true;
        }
    for (uint32_t id = 1; id < 256; ++id)
        if (!used[id])
            return *routerId = id, RS_OK;
    return SetOut(err, "Every VRRP router id of the site is in use."), RS_Generic;
}

RS_EXPORT uint32_t Sett_RemoveListObj(uint64_t h, uint32_t table, LPCWSTR name, uint32_t id, BOOL uninstall, LPCWSTR agentName, LPCWSTR username,
                                      LPCWSTR password, char16_t** err)
{
    SESSION(h, [&](const char* m) { SetOut(err, m); });
    Object* o = FindById(table, id);
    if (!o && name && *name)
        o = FindByName(g_tables[table], table, s->site, ToUtf8(name));
    if (!o)
        return SetOut(err, "Object " + std::to_string(id) + " does not exist."), RS_DeleteObj;
    if (o->lockedBy && o->lockedBy != h && g_sessions.count(o->lockedBy))
        return SetOut(err, LockedMessage(*o)), RS_ObjLocked;
    if (table == TableSite)
    {
        for (auto& kv : g_sessions)
            if (kv.second.site == o->id)
                return SetOut(err, "The site is in use by a logged-on administrator."), RS_DeleteSiteInUse;
        uint32_t site = o->id; // the site's objects and settings go with it
        auto drop = [site](auto& objects) {
            for (auto it = objects.begin(); it != objects.end();)
                it = it->second.site == site ? objects.erase(it) : std::next(it);
        };
        for (auto& t : g_tables)
            drop(t.second.objects);
        drop(g_pubs.objects);
        drop(g_gen);
        drop(g_defs);
    }
    if (const char* node = OrderNode(table)) // the objects after it in its site's order move up one place
    {
        XmlDoc removed(o->data);
        uint32_t order = Num(Child(removed.Root(), node));
        for (auto& kv : g_tables[table].objects)
        {
            XmlDoc x(kv.second.data);
            uint32_t n = Num(Child(x.Root(), node));
            if (kv.second.site == o->site && n > order)
                SetChild(x.Root(), node, std::to_string(n - 1)), kv.second.data = Dump(x.Root());
        }
    }
    if (table == 1 /* RDSHost */) // it leaves its host pool
        for (auto& kv : g_tables[19].objects)
            PoolMembers(kv.second.data, {std::to_string(o->id)});
    g_tables[table].objects.erase(o->id);
    g_pendingChanges = true;
    return RS_OK;
}

static uint32_t LockOrUnlock(uint64_t h, uint32_t table, uint32_t id, bool lock, char16_t** err)
{
    SESSION(h, [&](const char* m) { SetOut(err, m); });
    Object* o = FindById(table, id);
    if (!o)
        return SetOut(err, "Object " + std::to_string(id) + " does not exist."), lock ? RS_ObjLocked : RS_UnlockObj;
    std::string msg;
    if (lock)
        return Lock(*o, h, msg) ? (SetOut(err, msg), RS_ObjLocked) : RS_OK;
    if (o->lockedBy == h)
        o->lockedBy = 0;
    return RS_OK;
}

RS_EXPORT uint32_t Sett_LockObjByID(uint64_t h, uint32_t table, uint32_t id, char16_t** err) { return LockOrUnlock(h, table, id, true, err); }
RS_EXPORT uint32_t Sett_UnlockObjByID(uint64_t h, uint32_t table, uint32_t id, char16_t** err) { return LockOrUnlock(h, table, id, false, err); }

// ---------------------------------------------------------------- administrators (table 33, farm-wide, looked up by SID)

RS_EXPORT uint32_t Sett_GetNewAdminObj(LPCWSTR name, char16_t** data)
{
    std::string doc, msg = NewTemplate(TableAdmin, 0, ToUtf8(name), 0, doc);
    SetOut(data, msg.empty() ? doc : "<RootXML/>");
    return msg.empty() ? RS_OK : RS_GetObj;
}

RS_EXPORT uint32_t Sett_SaveNewAdminObj(uint64_t h, LPCWSTR name, LPCWSTR data, LPCWSTR sid, uint32_t adminType, uint32_t* id, char16_t** err)
{
    SESSION(h, [&](const char* m) { SetOut(err, m); });
    std::string msg;
    uint32_t rc = SaveNew(s, TableAdmin, ToUtf8(name), data, 0, id, msg);
    if (rc)
        return SetOut(err, msg), rc;
    SetAdminFields(FindById(TableAdmin, *id), ToUtf8(name), ToUtf8(sid), adminType);
    return RS_OK;
}

RS_EXPORT uint32_t Sett_GetListOfAdminObj(uint64_t h, char16_t** data, char16_t** adminData, char16_t** err)
{
    return Sett_GetListOfListObj(h, TableAdmin, 0, data, adminData, err);
}

RS_EXPORT uint32_t Sett_GetAdminObj(uint64_t h, LPCWSTR sid, BOOL lock, uint32_t* id, char16_t** data, char16_t** adminData, char16_t** err)
{
    SESSION(h, [&](const char* m) { SetOut(err, m); });
    std::string key = ToUtf8(sid);
    uint32_t wanted = id ? *id : 0;
    for (auto& kv : g_tables[TableAdmin].objects)
        if (key.empty() ? kv.first == wanted : SameName(kv.second.sid, key)) // no SID: by id
        {
            std::string msg;
            if (lock && Lock(kv.second, h, msg))
                return SetOut(err, msg), RS_ObjLocked;
            SetOut(data, kv.second.data);
            SetOut(adminData, AdminXml(kv.second));
            if (id) *id = kv.first;
            return RS_OK;
        }
    return RS_OK;
}

RS_EXPORT uint32_t Sett_SetAdminObj(uint64_t h, uint32_t id, LPCWSTR name, LPCWSTR sid, uint32_t adminType, BOOL enabled, LPCWSTR data, char16_t** err)
{
    SESSION(h, [&](const char* m) { SetOut(err, m); });
    std::string msg;
    uint32_t rc = SetObject(h, s, TableAdmin, id, name, data, msg);
    if (rc)
        return SetOut(err, msg), rc;
    Object* o = FindById(TableAdmin, id);
    SetAdminFields(o, o->name, sid && *sid ? ToUtf8(sid) : o->sid, adminType);
    return RS_OK;
}

RS_EXPORT uint32_t Sett_RemoveAdminObj(uint64_t h, uint32_t id, BOOL force, char16_t** err)
{
    {
        SESSION(h, [&](const char* m) { SetOut(err, m); });
        Object* o = FindById(TableAdmin, id);
        if (o && AdminId(s->user) == id)
            return SetOut(err, "The administrator of the current session cannot be removed."), RS_DeleteObj;
    }
    return Sett_RemoveListObj(h, TableAdmin, nullptr, id, 0, nullptr, nullptr, nullptr, err);
}

// ---------------------------------------------------------------- general tables and default objects

static uint32_t LoadGeneric(std::map<std::pair<uint32_t, uint32_t>, Object>& store, const std::string& folder, uint32_t key, uint32_t site,
                            Object*& out, std::string& err)
{
    auto it = store.find({key, site});
    if (site && !FindById(TableSite, site))
        return err = "Site " + std::to_string(site) + " does not exist.", RS_InvalidSite;
    if (it == store.end())
    {
        std::string doc;
        if (!ReadData(folder + "/" + std::to_string(key) + ".xml", doc))
            return err = "The farm has no settings for " + folder + " " + std::to_string(key) + ".", RS_GetTableData;
        std::string canonical;
        if (CheckWellFormed(doc, canonical, err))
            return RS_GetTableData;
        Object o;
        o.id = key;
        o.site = site;
        o.data = canonical;
        o.adminCreate = o.adminLastMod = FarmAdmin();
        o.timeCreate = o.timeLastMod = Now();
        it = store.emplace(std::make_pair(key, site), o).first;
    }
    out = &it->second;
    return RS_OK;
}

static uint32_t SetGeneric(Object* o, uint64_t h, Session* s, LPCWSTR data, std::string& err)
{
    if (o->lockedBy && o->lockedBy != h && g_sessions.count(o->lockedBy))
        return err = LockedMessage(*o), RS_ObjLocked;
    std::string canonical;
    if (CheckWellFormed(ToUtf8(data), canonical, err))
        return RS_UpdateObj;
    o->data = canonical;
    o->adminLastMod = s->user;
    o->timeLastMod = Now();
    o->lockedBy = 0;
    g_pendingChanges = true;
    return RS_OK;
}

static uint32_t GenSite(Session* s, uint32_t table, uint32_t site) { return table == TableReporting ? 0 : SessionSite(s, site); }
static uint32_t DefSite(Session* s, uint32_t type, uint32_t site) { return FarmWideDefault(type) ? 0 : SessionSite(s, site); }

RS_EXPORT uint32_t Sett_GetGenTable(uint64_t h, uint32_t table, uint32_t siteId, BOOL lock, UnicodeBuffer* data, UnicodeBuffer* err)
{
    SESSION(h, [&](const char* m) { SetBuf(data, "<RootXML/>"); SetBuf(err, m); });
    Object* o;
    std::string msg;
    uint32_t rc = LoadGeneric(g_gen, "gentables", table, GenSite(s, table, siteId), o, msg);
    if (!rc && lock)
        rc = Lock(*o, h, msg);
    if (rc)
        return SetBuf(data, "<RootXML/>"), SetBuf(err, msg), rc;
    SetBuf(data, o->data);
    return RS_OK;
}

RS_EXPORT uint32_t Sett_SetGenTable(uint64_t h, uint32_t table, uint32_t siteId, LPCWSTR newData, char16_t** oldData, char16_t** err)
{
    SESSION(h, [&](const char* m) { SetOut(err, m); });
    Object* o;
    std::string msg;
    uint32_t rc = LoadGeneric(g_gen, "gentables", table, GenSite(s, table, siteId), o, msg);
    if (!rc)
        rc = SetGeneric(o, h, s, newData, msg);
    if (rc)
        SetOut(err, msg);
    return rc;
}

static uint32_t UnlockGeneric(std::map<std::pair<uint32_t, uint32_t>, Object>& store, uint64_t h, uint32_t key, uint32_t site)
{
    auto it = store.find({key, site});
    if (it != store.end() && it->second.lockedBy == h)
        it->second.lockedBy = 0;
    return RS_OK;
}

RS_EXPORT uint32_t Sett_LockTable(uint64_t h, uint32_t table, uint32_t siteId, char16_t** err)
{
    SESSION(h, [&](const char* m) { SetOut(err, m); });
    Object* o;
    std::string msg;
    uint32_t rc = LoadGeneric(g_gen, "gentables", table, GenSite(s, table, siteId), o, msg);
    if (!rc)
        rc = Lock(*o, h, msg);
    if (rc)
        SetOut(err, msg);
    return rc;
}

RS_EXPORT uint32_t Sett_UnlockTable(uint64_t h, uint32_t table, uint32_t siteId, char16_t** err)
{
    SESSION(h, [&](const char* m) { SetOut(err, m); });
    return UnlockGeneric(g_gen, h, table, GenSite(s, table, siteId));
}

RS_EXPORT uint32_t Sett_GetDefaultListObj(uint64_t h, uint32_t type, uint32_t siteId, BOOL lock, UnicodeBuffer* data, UnicodeBuffer* adminData,
                                          UnicodeBuffer* err)
{
    SESSION(h, [&](const char* m) { SetBuf(data, "<RootXML/>"); SetBuf(adminData, "<RootXML/>"); SetBuf(err, m); });
    Object* o;
    std::string msg;
    uint32_t rc = LoadGeneric(g_defs, "defaults", type, DefSite(s, type, siteId), o, msg);
    if (!rc && lock)
        rc = Lock(*o, h, msg);
    if (rc)
        return SetBuf(data, "<RootXML/>"), SetBuf(adminData, "<RootXML/>"), SetBuf(err, msg), rc;
    SetBuf(data, o->data);
    SetBuf(adminData, AdminXml(*o));
    return RS_OK;
}

RS_EXPORT BOOL Sett_GetDefaultSettings(uint32_t type, UnicodeBuffer* data)
{
    std::string doc, canonical, err;
    bool ok = ReadData("defaults/" + std::to_string(type) + ".xml", doc) && !CheckWellFormed(doc, canonical, err);
    SetBuf(data, ok ? canonical : "<RootXML/>");
    return ok;
}

RS_EXPORT uint32_t Sett_SetDefaultListObj(uint64_t h, uint32_t type, uint32_t siteId, LPCWSTR data, char16_t** err)
{
    SESSION(h, [&](const char* m) { SetOut(err, m); });
    Object* o;
    std::string msg;
    uint32_t rc = LoadGeneric(g_defs, "defaults", type, DefSite(s, type, siteId), o, msg);
    if (!rc)
        rc = SetGeneric(o, h, s, data, msg);
    if (rc)
        SetOut(err, msg);
    return rc;
}

RS_EXPORT uint32_t Sett_UnlockDefaultListObj(uint64_t h, uint32_t type, uint32_t siteId, char16_t** err)
{
    SESSION(h, [&](const char* m) { SetOut(err, m); });
    return UnlockGeneric(g_defs, h, type, DefSite(s, type, siteId));
}

// ---------------------------------------------------------------- published items

static std::string PubXml(const Object& o)
{
    XmlDoc x(o.data);
    xmlNodePtr root = x.Root();
    std::string id = std::to_string(o.id);
    if (xmlNodePtr idNode = Child(root, "ID"))
        xmlNodeSetContent(idNode, BAD_CAST id.c_str());
    else if (root->children)
        xmlAddPrevSibling(root->children, xmlNewDocNode(x.doc, nullptr, BAD_CAST "ID", BAD_CAST id.c_str()));
    else
        xmlNewChild(root, nullptr, BAD_CAST "ID", BAD_CAST id.c_str());
    XmlDoc admin(AdminXml(o));
    rs::AddAdmin(x.doc, root, admin.Root());
    return Dump(root);
}

RS_EXPORT uint32_t Sett_GetNewPubObj(uint32_t pubType, LPCWSTR name, uint32_t siteId, char16_t** data)
{
    std::string doc;
    if (!ReadData("pub/" + std::to_string(pubType) + ".xml", doc))
        return SetOut(data, "<RootXML/>"), RS_GetObj;
    XmlDoc x(doc);
    if (!x.Root())
        return SetOut(data, "<RootXML/>"), RS_GetObj;
    SetChild(x.Root(), "SiteID", std::to_string(siteId));
    if (xmlNodePtr d = Child(Child(x.Root(), "Global"), "Data"))
        SetChild(d, "Name", ToUtf8(name)); // a new item bears the name it is made with
    SetOut(data, Dump(x.Root()));
    return RS_OK;
}

RS_EXPORT uint32_t Sett_CreatePubObj(uint64_t h, uint32_t pubType, LPCWSTR name, uint32_t parentId, uint32_t iconId, uint32_t hdIconId, uint32_t siteId,
                                     LPCWSTR dataIn, uint32_t* previous, uint32_t* id, char16_t** dataOut, char16_t** err)
{
    SESSION(h, [&](const char* m) { SetOut(err, m); });
    std::string canonical, msg;
    if (CheckWellFormed(ToUtf8(dataIn), canonical, msg))
        return SetOut(err, msg), RS_CreateObj;
    { // the first per-site settings are the farm-wide ones (site 0), whatever site the caller wrote there
        XmlDoc x(canonical);
        if (xmlNodePtr first = x.Root() ? xmlFirstElementChild(Child(x.Root(), "PerSiteSett")) : nullptr)
            SetChild(first, "SiteID", "0"), canonical = Dump(x.Root());
    }
    if (parentId && !g_pubs.objects.count(parentId))
        return SetOut(err, "The parent folder " + std::to_string(parentId) + " does not exist."), RS_CreateObj;
    Object* o = AddObject(g_pubs, SessionSite(s, siteId), ToUtf8(name), canonical, s->user);
    o->type = pubType;
    o->parent = parentId;
    o->previous = previous ? *previous : 0;
    if (id) *id = o->id;
    SetOut(dataOut, PubXml(*o));
    return RS_OK;
}

RS_EXPORT uint32_t Sett_GetPubObjByID(uint64_t h, uint32_t id, uint32_t pubType, uint32_t siteId, BOOL lock, char16_t** data, char16_t** err)
{
    SESSION(h, [&](const char* m) { SetOut(err, m); });
    auto it = g_pubs.objects.find(id);
    if (it == g_pubs.objects.end() || (pubType && it->second.type != pubType))
        return SetOut(err, "Published item " + std::to_string(id) + " does not exist."), RS_GetObj;
    std::string msg;
    if (lock && Lock(it->second, h, msg))
        return SetOut(err, msg), RS_ObjLocked;
    SetOut(data, PubXml(it->second));
    return RS_OK;
}

RS_EXPORT uint32_t Sett_GetListOfPubObj(uint64_t h, uint32_t parentId, LPCWSTR pubName, uint32_t pubType, uint32_t siteId, BOOL lock, char16_t** data,
                                        char16_t** err)
{
    SESSION(h, [&](const char* m) { SetOut(err, m); });
    std::string name = ToUtf8(pubName), xml = "<RootXML>";
    int n = 1;
    for (auto& kv : g_pubs.objects)
    {
        const Object& o = kv.second;
        if ((parentId != 0xFFFFFFFF && o.parent != parentId) || (pubType && o.type != pubType) || (!name.empty() && !SameName(o.name, name)))
            continue;
        XmlDoc x(PubXml(o));
        char tag[24];
        snprintf(tag, sizeof tag, "PubObj%04d", n++);
        xmlNodeSetName(x.Root(), BAD_CAST tag);
        xml += Dump(x.Root());
    }
    SetOut(data, xml + "</RootXML>");
    return RS_OK;
}

RS_EXPORT uint32_t Sett_SetPubObj(uint64_t h, uint32_t id, uint32_t siteId, uint32_t pubType, LPCWSTR pubName, uint32_t iconId, uint32_t hdIconId,
                                  LPCWSTR data, char16_t** err)
{
    SESSION(h, [&](const char* m) { SetOut(err, m); });
    auto it = g_pubs.objects.find(id);
    if (it == g_pubs.objects.end())
        return SetOut(err, "Published item " + std::to_string(id) + " does not exist."), RS_UpdateObj;
    std::string msg;
    if (uint32_t rc = SetGeneric(&it->second, h, s, data, msg))
        return SetOut(err, msg), rc;
    if (pubName && *pubName)
        it->second.name = ToUtf8(pubName);
    return RS_OK;
}

// Places an item in a folder after another (its data's ParentID and Previous nodes say so too; 0xFFFFFFFF: first).
static void Place(Object& o, uint32_t parent, uint32_t previous)
{
    o.parent = parent;
    o.previous = previous;
    XmlDoc x(o.data);
    SetChild(x.Root(), "ParentID", std::to_string(parent));
    SetChild(x.Root(), "Previous", std::to_string(previous ? previous : 0xFFFFFFFF));
    o.data = Dump(x.Root());
    g_pendingChanges = true;
}

static uint32_t CheckPlace(uint32_t id, uint32_t parent, std::string& err)
{
    if (!g_pubs.objects.count(id))
        return err = "Published item " + std::to_string(id) + " does not exist.", RS_GetObj;
    if (parent && (!g_pubs.objects.count(parent) || g_pubs.objects[parent].type != 1))
        return err = "The parent folder " + std::to_string(parent) + " does not exist.", RS_UpdateObj;
    for (uint32_t p = parent; p; p = g_pubs.objects[p].parent)
        if (p == id)
            return err = "A folder cannot be moved into itself.", RS_UpdateObj;
    return RS_OK;
}

RS_EXPORT uint32_t Sett_MovePubObj(uint64_t h, uint32_t id, uint32_t parentId, uint32_t previousId, char16_t** err)
{
    SESSION(h, [&](const char* m) { SetOut(err, m); });
    std::string msg;
    auto it = g_pubs.objects.find(id);
    uint32_t parent = parentId == 0xFFFFFFFF && it != g_pubs.objects.end() ? it->second.parent : parentId; // 0xFFFFFFFF: the same folder
    if (uint32_t rc = CheckPlace(id, parent, msg))
        return SetOut(err, msg), rc;
    Place(it->second, parent, previousId == 0xFFFFFFFF ? 0 : previousId);
    return RS_OK;
}

RS_EXPORT uint32_t Sett_DuplicatePubObj(uint64_t h, uint32_t id, uint32_t parentId, uint32_t previousId, uint32_t* newId, UnicodeBuffer* data,
                                        UnicodeBuffer* err)
{
    SESSION(h, [&](const char* m) { SetBuf(data, "<RootXML/>"); SetBuf(err, m); });
    std::string msg;
    if (uint32_t rc = CheckPlace(id, parentId == 0xFFFFFFFF ? 0 : parentId, msg))
        return SetBuf(data, "<RootXML/>"), SetBuf(err, msg), rc;
    Object source = g_pubs.objects[id];
    Object* o = AddObject(g_pubs, source.site, source.name, source.data, s->user);
    o->type = source.type;
    Place(*o, parentId == 0xFFFFFFFF ? source.parent : parentId, previousId == 0xFFFFFFFF ? id : previousId);
    if (newId) *newId = o->id;
    SetBuf(data, PubXml(*o));
    return RS_OK;
}

// Orders the items of a folder (0: the root) by name.
RS_EXPORT uint32_t Sett_SortPubObj(uint64_t h, uint32_t id, char16_t** err)
{
    SESSION(h, [&](const char* m) { SetOut(err, m); });
    if (id && (!g_pubs.objects.count(id) || g_pubs.objects[id].type != 1))
        return SetOut(err, "The folder " + std::to_string(id) + " does not exist."), RS_UpdateObj;
    std::vector<Object*> items;
    for (auto& kv : g_pubs.objects)
        if (kv.second.parent == id) items.push_back(&kv.second);
    std::stable_sort(items.begin(), items.end(), [](Object* a, Object* b) { return strcasecmp(a->name.c_str(), b->name.c_str()) < 0; });
    for (size_t i = 0; i < items.size(); ++i)
        Place(*items[i], id, i ? items[i - 1]->id : 0);
    return RS_OK;
}

RS_EXPORT uint32_t Sett_RemovePubObj(uint64_t h, uint32_t id, char16_t** err)
{
    SESSION(h, [&](const char* m) { SetOut(err, m); });
    auto it = g_pubs.objects.find(id);
    if (it == g_pubs.objects.end())
        return SetOut(err, "Published item " + std::to_string(id) + " does not exist."), RS_DeleteObj;
    if (it->second.lockedBy && it->second.lockedBy != h && g_sessions.count(it->second.lockedBy))
        return SetOut(err, LockedMessage(it->second)), RS_ObjLocked;
    std::function<void(uint32_t)> drop = [&](uint32_t pid) {
        g_pubs.objects.erase(pid);
        std::vector<uint32_t> children;
        for (auto& kv : g_pubs.objects)
            if (kv.second.parent == pid) children.push_back(kv.first);
        for (uint32_t c : children) drop(c);
    };
    drop(id);
    g_pendingChanges = true;
    return RS_OK;
}

// ---------------------------------------------------------------- statuses

// A site's status names the server of its primary broker.
static std::string SiteBroker(const Object& site)
{
    for (auto& kv : g_tables[7].objects)
    {
        XmlDoc x(kv.second.data);
        if (kv.second.site == site.id && Text(Child(x.Root(), "Priority")) == "0")
            return kv.second.name;
    }
    return site.name;
}

static bool StatusOf(uint32_t objType, const Object& o, std::string& out)
{
    std::string doc;
    if (!ReadData("statuses/" + std::to_string(objType) + ".xml", doc))
        return false;
    XmlDoc x(doc);
    if (!x.Root())
        return false;
    xmlUnsetProp(x.Root(), BAD_CAST "table");
    XmlDoc data(o.data); // a node from="X" reports the object's own X (from="X/Y": the Y in its X), where it has one
    for (xmlNodePtr n = x.Root()->children; n; n = n->next)
        if (xmlChar* from = n->type == XML_ELEMENT_NODE ? xmlGetProp(n, BAD_CAST "from") : nullptr)
        {
            xmlNodePtr v = data.Root();
            std::stringstream path((const char*)from);
            for (std::string step; std::getline(path, step, '/');)
                v = Child(v, step.c_str());
            if (v)
                xmlNodeSetContent(n, BAD_CAST Esc(Text(v)).c_str());
            xmlUnsetProp(n, BAD_CAST "from"), xmlFree(from);
        }
    SetChild(x.Root(), "ID", std::to_string(o.id));
    SetChild(x.Root(), "Server", o.name);
    SetChild(x.Root(), "ServerID", std::to_string(o.id));
    SetChild(x.Root(), "ServerName", objType == TableSite ? SiteBroker(o) : o.name);
    SetChild(x.Root(), "SiteName", o.name); // a site's status
    SetChild(x.Root(), "SiteID", std::to_string(o.site));
    if (objType == 7 /* ConnectionBroker */ && IsThisMachine(o.name)) // the one agent here: its broker's log level
        SetChild(x.Root(), "LogLevel", std::to_string(AgentLogLevel()));
    out = Dump(x.Root());
    return true;
}

// The servers that run a RAS agent (RDS hosts, providers, gateways, VDI guests, brokers, enrollment servers),
// whose statuses a request for every type (0xFFFFFFFF, RASServerType.All) lists.
static std::vector<uint32_t> AgentTypes(uint32_t objType)
{
    return objType == 0xFFFFFFFF ? std::vector<uint32_t>{1, 2, 3, 4, 7, 46} : std::vector<uint32_t>{objType};
}

static uint32_t StatusTable(uint32_t objType)
{
    std::string doc;
    if (!ReadData("statuses/" + std::to_string(objType) + ".xml", doc))
        return 0;
    XmlDoc x(doc);
    xmlChar* t = x.Root() ? xmlGetProp(x.Root(), BAD_CAST "table") : nullptr;
    uint32_t table = t ? (uint32_t)strtoul((const char*)t, nullptr, 10) : 0;
    xmlFree(t);
    return table;
}

RS_EXPORT uint32_t Sett_GetListOfStatuses(uint64_t h, uint32_t objType, uint32_t siteId, uint32_t flags, uint32_t providerId, UnicodeBuffer* list,
                                          UnicodeBuffer* err)
{
    SESSION(h, [&](const char* m) { SetBuf(list, "<ItemList/>"); SetBuf(err, m); });
    if (objType == 45 /* JoinedBroker */) // the site has joined no tenant broker (Sett_JoinTenantBroker refuses)
        return SetBuf(list, "<RootXML/>"), RS_OK;
    std::string xml = "<ItemList>", one;
    for (uint32_t type : AgentTypes(objType))
        if (uint32_t table = StatusTable(type))
            for (auto& kv : g_tables[table].objects)
                if ((siteId == 0 || kv.second.site == siteId) && StatusOf(type, kv.second, one))
                    xml += one;
    SetBuf(list, xml + "</ItemList>");
    return RS_OK;
}

RS_EXPORT uint32_t Sett_GetStatusByID(uint64_t h, uint32_t objType, uint32_t id, uint32_t flags, LPCWSTR vmId, UnicodeBuffer* status, uint32_t* siteId,
                                      UnicodeBuffer* err)
{
    SESSION(h, [&](const char* m) { SetBuf(status, "<RootXML/>"); SetBuf(err, m); });
    std::string one;
    Object* o = FindById(StatusTable(objType), id);
    SetBuf(status, o && StatusOf(objType, *o, one) ? one : "<RootXML/>");
    if (o && siteId) *siteId = o->site;
    return RS_OK;
}

RS_EXPORT uint32_t Sett_GetObjStatusByServerAndName(uint64_t h, uint32_t objType, LPCWSTR server, LPCWSTR name, uint32_t siteId, uint32_t flags,
                                                    BOOL retList, UnicodeBuffer* status, uint32_t* id, UnicodeBuffer* err)
{
    SESSION(h, [&](const char* m) { SetBuf(status, "<RootXML/>"); SetBuf(err, m); });
    std::string wanted = ToUtf8(server && *server ? server : name), xml, one; // a site is asked for by its name
    for (uint32_t type : AgentTypes(objType))
        for (auto& kv : g_tables[StatusTable(type)].objects)
            if ((siteId == 0 || kv.second.site == siteId) && SameName(kv.second.name, wanted) && (retList || xml.empty()) && StatusOf(type, kv.second, one))
            {
                if (id) *id = kv.first;
                xml += one;
            }
    SetBuf(status, retList ? "<ItemList>" + xml + "</ItemList>" : (xml.empty() ? "<RootXML/>" : xml));
    return RS_OK;
}

// No RD session hosts run here, so the farm has no user sessions.
RS_EXPORT uint32_t Sett_GetListOfRDSessions(uint64_t h, uint32_t siteId, uint32_t source, uint32_t serverId, LPCWSTR serverName, LPCWSTR hostId,
                                            LPCWSTR hostName, uint32_t state, LPCWSTR user, LPCWSTR ip, uint32_t themeId, uint32_t groupId,
                                            uint32_t appId, uint32_t sessionType, uint32_t sessionId, UnicodeBuffer* sessions, UnicodeBuffer* err)
{
    SESSION(h, [&](const char* m) { SetBuf(sessions, "{}"); SetBuf(err, m); });
    SetBuf(sessions, "{\"ItemList\":{\"JSON\":[]}}");
    return RS_OK;
}

// The broker's cache of RD session ids holds none (no RD session host runs here): there is nothing to clear.
RS_EXPORT uint32_t Sett_InvokeClearSessionsIDCache(uint64_t h)
{
    SESSION(h, [](const char*) {});
    return RS_OK;
}

// ---------------------------------------------------------------- licence: the farm is not activated

RS_EXPORT uint32_t Sett_GetLicenseDetails(uint64_t h, BOOL useCache, UnicodeBuffer* details, UnicodeBuffer* err)
{
    SESSION(h, [&](const char* m) { SetBuf(details, "<RootXML/>"); SetBuf(err, m); });
    std::string doc, canonical, msg;
    if (!ReadData("licence.xml", doc) || CheckWellFormed(doc, canonical, msg))
        return SetBuf(details, "<RootXML/>"), SetBuf(err, "The farm's licence record is missing."), RS_GetTableData;
    SetBuf(details, canonical);
    return RS_OK;
}

RS_EXPORT uint32_t Sett_GetLicenseUsage(uint64_t h, UnicodeBuffer* usage)
{
    SESSION(h, [&](const char*) { SetBuf(usage, "<RootXML/>"); });
    SetBuf(usage, "<RootXML/>"); // no user has connected to the farm's hosts
    return RS_OK;
}

RS_EXPORT uint32_t Sett_ActivateLicense(uint64_t h, LPCWSTR email, LPCWSTR password, LPCWSTR key, LPCWSTR mac, BOOL activate, char16_t** result)
{
    SESSION(h, [&](const char* m) { SetOut(result, m); });
    SetOut(result, "The licensing server refused the request: this farm cannot be activated or deactivated.");
    return RS_IntSettLicensing;
}

RS_EXPORT uint32_t Sett_GetSubscriptions(uint64_t h, LPCWSTR email, LPCWSTR password, UnicodeBuffer* subscriptions, UnicodeBuffer* err)
{
    SetBuf(subscriptions, "<RootXML/>");
    SetBuf(err, "The licensing server refused the sign-in.");
    return RS_LicenseSignin;
}

RS_EXPORT uint32_t Sett_DoPromotePA(uint64_t h, uint32_t brokerId, LPCWSTR email, LPCWSTR password, LPCWSTR key, LPCWSTR mac, BOOL activate,
                                    LPCWSTR paUser, LPCWSTR paPassword, BOOL force, char16_t** err)
{
    SetOut(err, "The licensing server refused the request: the licence cannot move to another broker.");
    return RS_IntSettLicensing;
}

RS_EXPORT uint32_t Sett_DoPromoteSite(uint64_t h, uint32_t siteId, uint32_t brokerId, LPCWSTR email, LPCWSTR password, LPCWSTR key, LPCWSTR mac,
                                      BOOL activate, LPCWSTR paUser, LPCWSTR paPassword, BOOL force, char16_t** err)
{
    SetOut(err, "The licensing server refused the request: the licence cannot move to another site.");
    return RS_IntSettLicensing;
}
