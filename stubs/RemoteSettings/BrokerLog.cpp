// Stand-in for RemoteSettings.dll, the RAS farm's native API: the log and diagnostic entry points of the one agent
// the farm holds on this machine, its own connection broker (object type 7). The broker's log is a file in the farm
// data folder beside this library (RemoteSettings.farm/logs/broker.log): the lines the engine sends through
// Sett_NativeLog and the broker's own actions, kept up to its log level (RASLogLevel: 3 standard, 4 extended,
// 5 verbose; a raised level falls back to standard when its duration ends). Retrieving the log writes it into a
// zip archive (libzip). The agents of other machines, and those of other types, cannot be reached.
#include "RemoteSettings.h"

#include <zip.h>

#include <dirent.h>
#include <sys/stat.h>
#include <sys/utsname.h>

#include <ctime>
#include <mutex>
#include <vector>

extern "C"
{
uint32_t Sett_GetRASBinPath(char16_t** path);
uint32_t Sett_GetListOfListObj(uint64_t h, uint32_t table, uint32_t siteId, char16_t** data, char16_t** adminData, char16_t** err);
}

namespace
{
const uint32_t TypeBroker = 7;
const uint32_t Standard = 3;

std::recursive_mutex g_agentLog;
uint32_t g_level = Standard;
time_t g_levelUntil = 0; // when a raised level falls back to standard (0: kept)

std::string LogDir()
{
    char16_t* p = nullptr;
    Sett_GetRASBinPath(&p);
    return rs::Take(p) + "logs/";
}

// The brokers of a site as the farm lists them, when the session is logged on; else the farm's error.
bool Brokers(uint64_t h, uint32_t siteId, std::string& list, char16_t** err)
{
    char16_t *data = nullptr, *admin = nullptr, *e = nullptr;
    uint32_t rc = Sett_GetListOfListObj(h, TypeBroker, siteId, &data, &admin, &e);
    free(admin);
    list = rs::Take(data);
    if (rc != RS_OK)
        return *err = e, false;
    free(e);
    return true;
}

// The agent asked for is this machine's broker (the session logged on); any other cannot be reached.
bool OwnBroker(uint64_t h, uint32_t type, LPCWSTR server, const char* call, char16_t** err)
{
    std::string list;
    if (!Brokers(h, 0, list, err))
        return false;
    if (type == TypeBroker && IsThisMachine(ToUtf8(server)))
        return true;
    SetOut(err, std::string(call) + " is not available: the farm on this machine cannot reach the agent of " + ToUtf8(server) + ".");
    return false;
}

// The log's files: the current one, or all the folder holds.
std::vector<std::string> LogFiles(bool all)
{
    std::vector<std::string> files;
    if (DIR* d = opendir(LogDir().c_str()))
    {
        while (dirent* e = readdir(d))
            if (e->d_name[0] != '.' && (all || std::string(e->d_name) == "broker.log"))
                files.push_back(e->d_name);
        closedir(d);
    }
    return files;
}

// A zip archive of the files of a folder, entries named as the files; added to an archive that is there when appending.
bool Zip(const std::string& archive, const std::string& folder, const std::vector<std::string>& files, bool append)
{
    int rc = 0;
    zip_t* z = zip_open(archive.c_str(), ZIP_CREATE | (append ? 0 : ZIP_TRUNCATE), &rc);
    if (!z)
        return false;
    for (const std::string& f : files)
    {
        zip_source_t* src = zip_source_file(z, (folder + f).c_str(), 0, -1);
        if (!src || zip_file_add(z, f.c_str(), src, ZIP_FL_OVERWRITE | ZIP_FL_ENC_UTF_8) < 0)
        {
            zip_source_free(src);
            zip_discard(z);
            return false;
        }
    }
    return zip_close(z) == 0;
}
} // namespace

uint32_t AgentLogLevel()
{
    std::lock_guard<std::recursive_mutex> guard(g_agentLog);
    if (g_levelUntil && time(nullptr) >= g_levelUntil)
        g_level = Standard, g_levelUntil = 0;
    return g_level;
}

void AgentLog(uint32_t level, const std::string& line)
{
    std::lock_guard<std::recursive_mutex> guard(g_agentLog);
    if (level > AgentLogLevel())
        return;
    mkdir(LogDir().c_str(), 0755);
    if (FILE* f = fopen((LogDir() + "broker.log").c_str(), "a"))
    {
        char stamp[32];
        time_t now = time(nullptr);
        tm t;
        strftime(stamp, sizeof stamp, "%Y-%m-%d %H:%M:%S", localtime_r(&now, &t));
        fprintf(f, "%s [%u] %s\n", stamp, level, line.c_str());
        fclose(f);
    }
}

RS_EXPORT uint32_t Sett_SetLogLevel(uint64_t h, uint32_t type, LPCWSTR server, uint32_t level, uint32_t seconds, uint32_t port, char16_t** err)
{
    if (!OwnBroker(h, type, server, "Sett_SetLogLevel", err))
        return RS_Generic;
    std::lock_guard<std::recursive_mutex> guard(g_agentLog);
    g_level = level;
    g_levelUntil = seconds ? time(nullptr) + seconds : 0;
    AgentLog(Standard, "Log level set to " + std::to_string(level) + (seconds ? " for " + std::to_string(seconds) + " seconds" : ""));
    return RS_OK;
}

RS_EXPORT uint32_t Sett_ClearLog(uint64_t h, uint32_t type, LPCWSTR server, uint32_t port, BOOL allFiles, char16_t** err)
{
    if (!OwnBroker(h, type, server, "Sett_ClearLog", err))
        return RS_Generic;
    std::lock_guard<std::recursive_mutex> guard(g_agentLog);
    for (const std::string& f : LogFiles(allFiles))
        remove((LogDir() + f).c_str());
    AgentLog(Standard, allFiles ? "Log files cleared" : "Log file cleared");
    return RS_OK;
}

RS_EXPORT uint32_t Sett_RetrieveLog(uint64_t h, uint32_t type, LPCWSTR server, LPCWSTR logPath, uint32_t port, BOOL allFiles, char16_t** err, BOOL append)
{
    if (!OwnBroker(h, type, server, "Sett_RetrieveLog", err))
        return RS_Generic;
    std::lock_guard<std::recursive_mutex> guard(g_agentLog);
    AgentLog(Standard, "Log retrieved to " + ToUtf8(logPath));
    if (!Zip(ToUtf8(logPath), LogDir(), LogFiles(allFiles), append))
        return SetOut(err, "Cannot write the archive " + ToUtf8(logPath) + "."), RS_Generic;
    return RS_OK;
}

// The folder's files, zipped beside it as <folder>.zip.
RS_EXPORT BOOL Sett_ZipFolder(LPCWSTR folderPath)
{
    std::string folder = ToUtf8(folderPath);
    std::vector<std::string> files;
    if (DIR* d = opendir(folder.c_str()))
    {
        while (dirent* e = readdir(d))
            if (e->d_type == DT_REG)
                files.push_back(e->d_name);
        closedir(d);
    }
    return Zip(folder + ".zip", folder + "/", files, false);
}

// What this machine's broker reports of itself: its version and system, its address and the site's primary broker.
RS_EXPORT uint32_t Admin_StartCheckAgent(uint64_t h, uint32_t type, LPCWSTR server, uint32_t siteId, char16_t** data, char16_t** err)
{
    std::string text;
    if (!OwnBroker(h, type, server, "Admin_StartCheckAgent", err) || !Brokers(h, siteId, text, err))
        return SetOut(data, "<RootXML/>"), RS_Generic;
    rs::Xml list(text);
    std::string own, ip = "0", primary, priority;
    for (xmlNodePtr item = list.Root() ? list.Root()->children : nullptr; item; item = item->next)
    {
        xmlNodePtr broker = rs::Child(item, "RootXML");
        std::string name = rs::Text(rs::Child(broker, "Server"));
        if (rs::Text(rs::Child(broker, "Priority")) == "0")
            primary = name;
        if (own.empty() && IsThisMachine(name))
            own = name, ip = rs::Text(rs::Child(broker, "IP")), priority = rs::Text(rs::Child(broker, "Priority"));
    }
    if (own.empty())
        return SetOut(data, "<RootXML/>"), SetOut(err, "The site " + std::to_string(siteId) + " has no broker on " + ToUtf8(server) + "."), RS_Generic;
    utsname os;
    uname(&os);
    SetOut(data, "<RootXML><Server>" + rs::Esc(own) + "</Server><AgentVer>" + FarmVersion + "</AgentVer><AgentOS>" + rs::Esc(std::string(os.sysname) + " " + os.release) +
                     "</AgentOS><State>4</State><CanTakeover>" + (priority == "0" ? "0" : "1") + "</CanTakeover><IPInUse>" + ip +
                     "</IPInUse><MasterServer>" + rs::Esc(primary) + "</MasterServer></RootXML>");
    return RS_OK;
}
