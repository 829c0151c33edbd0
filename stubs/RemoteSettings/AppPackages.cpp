// Stand-in for RemoteSettings.dll, the RAS farm's native API: the entry points of the MSIX app package jobs.
// The farm reads an MSIX image from a network share; this farm reaches no share, so it reads an image only
// where this machine has it mounted: a folder at the image's path, holding one folder per package with its
// AppxManifest.xml. Any other path is refused. The versions of a package are those the farm holds and the
// site's version tags. They work through the farm's own entry points (Farm.cpp).
#include "RemoteSettings.h"

#include <dirent.h>
#include <strings.h>
#include <sys/stat.h>

#include <algorithm>
#include <cstdlib>
#include <cstring>
#include <vector>

extern "C"
{
uint32_t Sett_GetListOfListObj(uint64_t h, uint32_t table, uint32_t siteId, char16_t** data, char16_t** adminData, char16_t** err);
uint32_t Sett_GetDefaultListObj(uint64_t h, uint32_t type, uint32_t siteId, BOOL lock, UnicodeBuffer* data, UnicodeBuffer* adminData,
                                UnicodeBuffer* err);
}

namespace
{
enum : uint32_t { TableAppPackage = 99, DefaultAppPackage = 91 };

using rs::Attr;
using rs::Esc;
using rs::Find;
using rs::First;
using rs::Take;
using rs::Text;
using rs::Xml;

// One package of the image, as the engine's PackageDetails reads it.
bool ReadPackage(const std::string& image, const std::string& folder, std::string& item)
{
    std::string text;
    if (!ReadFile(image + "/" + folder + "/AppxManifest.xml", text))
        return false;
    Xml doc(text);
    xmlNodePtr root = doc.Root(), identity = First(root, "Identity");
    if (!identity)
        return false;
    std::string ext = image.substr(image.find_last_of('.') + 1), apps;
    std::vector<xmlNodePtr> applications;
    Find(root, "Application", applications);
    for (size_t i = 0; i < applications.size(); ++i)
        apps += "<item_" + std::to_string(i) + "><Name>" + Esc(Attr(applications[i], "Id")) + "</Name><ExecutablePath>" +
                Esc(Attr(applications[i], "Executable")) + "</ExecutablePath></item_" + std::to_string(i) + ">";
    item = "<Name>" + Esc(Attr(identity, "Name")) + "</Name><DisplayName>" + Esc(Text(First(First(root, "Properties"), "DisplayName"))) +
           "</DisplayName><Version>" + Esc(Attr(identity, "Version")) + "</Version><Publisher>" + Esc(Attr(identity, "Publisher")) +
           "</Publisher><DiskType>" + Esc(ext) + "</DiskType><ImagePath>" + Esc(image) + "</ImagePath><Apps>" + apps +
           "</Apps><PathInImage>" + Esc(folder) + "</PathInImage><UniqueName>" + Esc(folder) + "</UniqueName>";
    return true;
}
}

RS_EXPORT uint32_t Sett_GetListOfAppPackagesFromNetworkShare(uint64_t hRemConn, LPCWSTR MSIXImagePath, UnicodeBuffer* appPackages, UnicodeBuffer* error)
{
    SetBuf(appPackages, "<RootXML/>");
    std::string image = ToUtf8(MSIXImagePath);
    struct stat st;
    if (image.rfind("\\\\", 0) == 0 || image.rfind("//", 0) == 0)
        return SetBuf(error, "The farm on this machine cannot reach the share of " + image + "."), RS_Generic;
    DIR* dir = stat(image.c_str(), &st) == 0 && S_ISDIR(st.st_mode) ? opendir(image.c_str()) : nullptr;
    if (!dir)
        return SetBuf(error, "The image " + image + " is not mounted on this machine."), RS_GetObj;
    std::vector<std::string> folders;
    while (dirent* e = readdir(dir))
        if (e->d_name[0] != '.')
            folders.push_back(e->d_name);
    closedir(dir);
    std::sort(folders.begin(), folders.end());
    std::string packages;
    int i = 0;
    for (const std::string& folder : folders)
    {
        std::string item;
        if (ReadPackage(image, folder, item))
            packages += "<item_" + std::to_string(i) + ">" + item + "</item_" + std::to_string(i) + ">", ++i;
    }
    SetBuf(appPackages, "<RootXML><Packages>" + packages + "</Packages></RootXML>");
    return RS_OK;
}

RS_EXPORT uint32_t Sett_GetAppPackageVersions(uint64_t hRemConn, uint32_t dwSiteID, LPCWSTR rAppPackageName, UnicodeBuffer* appPackageVersions, UnicodeBuffer* error)
{
    SetBuf(appPackageVersions, "<RootXML/>");
    char16_t *data = nullptr, *admin = nullptr, *err = nullptr;
    uint32_t rc = Sett_GetListOfListObj(hRemConn, TableAppPackage, dwSiteID, &data, &admin, &err);
    std::string list = Take(data), message = Take(err);
    free(admin);
    if (rc)
        return SetBuf(error, message), rc;
    std::string versions, name = ToUtf8(rAppPackageName);
    int i = 0;
    auto add = [&](const std::string& body) { versions += "<item_" + std::to_string(i) + ">" + body + "</item_" + std::to_string(i) + ">", ++i; };
    Xml doc(list);
    std::vector<xmlNodePtr> packages;
    Find(doc.Root(), "RootXML", packages);
    for (xmlNodePtr p : packages)
        if (strcasecmp(Text(First(p, "Name")).c_str(), name.c_str()) == 0)
            add("<Version>" + Esc(Text(First(p, "Version"))) + "</Version>");
    UnicodeBuffer settings = {}, settingsAdmin = {}, settingsErr = {};
    if (!Sett_GetDefaultListObj(hRemConn, DefaultAppPackage, dwSiteID, 0, &settings, &settingsAdmin, &settingsErr))
    {
        Xml defaults(ToUtf8(settings.data));
        std::vector<xmlNodePtr> tags;
        Find(First(defaults.Root(), "Tags"), "ID", tags);
        for (xmlNodePtr t : tags)
            add("<TagID>" + Esc(Text(t)) + "</TagID><TagName>" + Esc(Text(First(t->parent, "Name"))) + "</TagName>");
    }
    free(settings.data), free(settingsAdmin.data), free(settingsErr.data);
    SetBuf(appPackageVersions, "<RootXML><Versions>" + versions + "</Versions></RootXML>");
    return RS_OK;
}
