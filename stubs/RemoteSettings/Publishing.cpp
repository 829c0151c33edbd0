// Stand-in for RemoteSettings.dll, the RAS farm's native API: the entry points of the publishing and theme jobs
// that work on the files and data the engine hands in:
// - icons of published items: Sett_CreateIcon reads an icon file (.ico or .png) of this machine, Sett_CreateIconFromData
//   the hex text of one, and keeps its images (one row per image, a known image keeps its row); Sett_GetPubObjIcon
//   writes the icon an item names (IconID, HDIconID) into a folder as .ico (both sizes) or .png (one image);
// - the themes' custom images (JPG, PNG, SVG) of each site, with their MD5 and the themes that show them;
// - Sett_PubEffectiveAccess: the published items a client reaches, each item's rules and criteria applied in order;
// - Sett_AddRemoveDefaults: a client policy read from a file, completed with the defaults of a new one.
// They work through the farm's own entry points (Farm.cpp) and keep icons and images here, per process.
#include "RemoteSettings.h"

#include <libxml/parser.h>
#include <libxml/tree.h>
#include <openssl/evp.h>

#include <arpa/inet.h>
#include <grp.h>
#include <pwd.h>
#include <strings.h>

#include <algorithm>
#include <cstdlib>
#include <cstring>
#include <ctime>
#include <fstream>
#include <map>
#include <mutex>
#include <set>
#include <vector>

extern "C"
{
uint32_t Sett_GetListOfListObj(uint64_t h, uint32_t table, uint32_t siteId, char16_t** data, char16_t** adminData, char16_t** err);
uint32_t Sett_GetPubObjByID(uint64_t h, uint32_t id, uint32_t pubType, uint32_t siteId, BOOL lock, char16_t** data, char16_t** err);
uint32_t Sett_GetListOfPubObj(uint64_t h, uint32_t parentId, LPCWSTR pubName, uint32_t pubType, uint32_t siteId, BOOL lock, char16_t** data,
                              char16_t** err);
}

namespace
{
enum : uint32_t { TableSite = 9, TableAdmin = 33, TableTheme = 46, ThemeToImage = 106 };

std::mutex g_iconsAndImages;

using rs::Connection;
using rs::Num;
using rs::ObjectData;
using rs::Tag;
using rs::Take;
using rs::Text;
using rs::Xml;
using rs::Child;
xmlNodePtr Child(xmlNodePtr parent, const std::string& name) { return rs::Child(parent, name.c_str()); }

// The children named <prefix>0, <prefix>1... (or <prefix>0000...) of a list node, as the engine writes its lists.
std::vector<xmlNodePtr> Items(xmlNodePtr list)
{
    std::vector<xmlNodePtr> items;
    for (xmlNodePtr n = list ? list->children : nullptr; n; n = n->next)
        if (n->type == XML_ELEMENT_NODE && !strncmp((const char*)n->name, "item_", 5))
            items.push_back(n);
    return items;
}

bool WriteFile(const std::string& folder, const std::string& name, const std::string& bytes, std::string& path)
{
    path = folder + (folder.empty() || folder.back() == '/' ? "" : "/") + name;
    std::ofstream f(path, std::ios::binary);
    return f.write(bytes.data(), bytes.size()).good();
}

uint32_t Le(const std::string& b, size_t at, int n)
{
    uint32_t v = 0;
    for (int i = n - 1; i >= 0; --i)
        v = (v << 8) | (unsigned char)b[at + i];
    return v;
}

uint32_t Be32(const std::string& b, size_t at) { return ((unsigned char)b[at] << 24) | ((unsigned char)b[at + 1] << 16) | ((unsigned char)b[at + 2] << 8) | (unsigned char)b[at + 3]; }
std::string PutLe(uint32_t v, int n) { std::string s; for (int i = 0; i < n; ++i) s += (char)(v >> (8 * i)); return s; }
std::string PutBe32(uint32_t v) { return {(char)(v >> 24), (char)(v >> 16), (char)(v >> 8), (char)v}; }
bool IsPng(const std::string& b) { return b.size() > 24 && !b.compare(0, 8, "\x89PNG\r\n\x1a\n", 8); }

// ---------------------------------------------------------------- icons

// One image of an icon: a PNG file, or the bitmap (DIB) of an .ico entry.
struct IconImage
{
    uint32_t width, height, bpp;
    std::string bytes;
};

std::map<uint32_t, IconImage> g_icons;
uint32_t g_nextIcon = 1;

// The images of an .ico file or of a PNG, as they stand in it; false for any other data.
bool ReadImages(const std::string& b, std::vector<IconImage>& images)
{
    if (IsPng(b))
        return images.push_back({Be32(b, 16), Be32(b, 20), 32, b}), true;
    if (b.size() < 6 || Le(b, 0, 2) != 0 || Le(b, 2, 2) != 1 || Le(b, 4, 2) == 0)
        return false;
    for (uint32_t i = 0, n = Le(b, 4, 2); i < n; ++i)
    {
        size_t e = 6 + 16 * i;
        if (e + 16 > b.size() || (uint64_t)Le(b, e + 12, 4) + Le(b, e + 8, 4) > b.size())
            return false;
        images.push_back({(unsigned char)b[e] ? (unsigned char)b[e] : 256u, (unsigned char)b[e + 1] ? (unsigned char)b[e + 1] : 256u,
                          Le(b, e + 6, 2), b.substr(Le(b, e + 12, 4), Le(b, e + 8, 4))});
    }
    return true;
}

// The row of an image: a new one, or the row of the same image kept before.
uint32_t StoreIcon(const IconImage& image)
{
    for (auto& kv : g_icons)
        if (kv.second.bytes == image.bytes)
            return kv.first;
    g_icons[g_nextIcon] = image;
    return g_nextIcon++;
}

// The normal icon is the image nearest 32 pixels (the largest not above, else the smallest); the HD one the largest.
const IconImage& Pick(const std::vector<IconImage>& images, bool hd)
{
    const IconImage* best = &images[0];
    for (const IconImage& i : images)
        if (hd ? i.width > best->width : (i.width <= 32 ? best->width > 32 || i.width > best->width : best->width > 32 && i.width < best->width))
            best = &i;
    return *best;
}

std::string IcoFile(const std::vector<const IconImage*>& images)
{
    std::string head = PutLe(0, 2) + PutLe(1, 2) + PutLe((uint32_t)images.size(), 2), body;
    uint32_t offset = 6 + 16 * (uint32_t)images.size();
    for (const IconImage* i : images)
    {
        head += std::string{(char)(i->width < 256 ? i->width : 0), (char)(i->height < 256 ? i->height : 0), 0, 0} + PutLe(1, 2) + PutLe(i->bpp, 2) +
                PutLe((uint32_t)i->bytes.size(), 4) + PutLe(offset + (uint32_t)body.size(), 4);
        body += i->bytes;
    }
    return head + body;
}

uint32_t Crc32(const std::string& s)
{
    uint32_t c = 0xFFFFFFFF;
    for (unsigned char b : s)
    {
        c ^= b;
        for (int k = 0; k < 8; ++k)
            c = (c >> 1) ^ (0xEDB88320 & (0 - (c & 1)));
    }
    return ~c;
}

std::string PngChunk(const std::string& type, const std::string& data) { return PutBe32((uint32_t)data.size()) + type + data + PutBe32(Crc32(type + data)); }

// A PNG of RGBA rows (each led by its filter byte), its deflate stream made of stored blocks.
std::string Png(uint32_t width, uint32_t height, const std::string& rows)
{
    std::string z = "\x78\x01";
    uint32_t a = 1, b = 0;
    for (unsigned char c : rows)
        a = (a + c) % 65521, b = (b + a) % 65521;
    for (size_t at = 0; at == 0 || at < rows.size(); at += 65535)
    {
        uint32_t n = (uint32_t)std::min<size_t>(65535, rows.size() - at);
        z += (char)(at + n >= rows.size()) + PutLe(n, 2) + PutLe(~n & 0xFFFF, 2) + rows.substr(at, n);
    }
    z += PutBe32((b << 16) | a);
    return std::string("\x89PNG\r\n\x1a\n", 8) + PngChunk("IHDR", PutBe32(width) + PutBe32(height) + std::string{8, 6, 0, 0, 0}) + PngChunk("IDAT", z) +
           PngChunk("IEND", "");
}

// An .ico entry as a PNG: PNG entries as they are; 32- and 24-bit bitmaps (bottom-up, with their AND mask) converted.
bool ImagePng(const IconImage& i, std::string& png, std::string& err)
{
    if (IsPng(i.bytes))
        return png = i.bytes, true;
    const std::string& d = i.bytes;
    uint32_t header = d.size() >= 40 ? Le(d, 0, 4) : 0, w = header ? Le(d, 4, 4) : 0, h = header ? Le(d, 8, 4) / 2 : 0, bpp = header ? Le(d, 14, 2) : 0;
    uint32_t stride = (w * bpp / 8 + 3) & ~3u, maskStride = ((w + 31) / 32) * 4;
    if (!header || (bpp != 32 && bpp != 24) || header + (uint64_t)(stride + (bpp == 24 ? maskStride : 0)) * h > d.size())
        return err = "The icon's image (" + std::to_string(i.bpp) + " bits per pixel) cannot be written as PNG.", false;
    std::string rows;
    for (uint32_t y = 0; y < h; ++y)
    {
        rows += '\0';
        size_t line = header + (size_t)(h - 1 - y) * stride, mask = header + (size_t)stride * h + (size_t)(h - 1 - y) * maskStride;
        for (uint32_t x = 0; x < w; ++x)
        {
            size_t p = line + x * (bpp / 8);
            bool transparent = bpp == 24 && (d[mask + x / 8] >> (7 - x % 8)) & 1;
            rows += {d[p + 2], d[p + 1], d[p], bpp == 32 ? d[p + 3] : (char)(transparent ? 0 : 255)};
        }
    }
    png = Png(w, h, rows);
    return true;
}

// ---------------------------------------------------------------- themes' custom images

struct CustomImage
{
    uint32_t id, site, format, time;
    std::string name, bytes, md5, admin;
};

std::map<uint32_t, CustomImage> g_images;
uint32_t g_nextImage = 1;
const char* const g_imageExt[] = {".jpg", ".png", ".svg"}; // ImageFormatType

bool IsFormat(uint32_t format, const std::string& b)
{
    switch (format)
    {
    case 0: return b.size() > 3 && !b.compare(0, 3, "\xFF\xD8\xFF", 3);
    case 1: return IsPng(b);
    case 2: return b.find("<svg") != std::string::npos;
    default: return false;
    }
}

std::string Md5(const std::string& b)
{
    unsigned char d[EVP_MAX_MD_SIZE];
    unsigned int n = 0;
    EVP_Digest(b.data(), b.size(), d, &n, EVP_md5(), nullptr);
    char hex[3];
    std::string s;
    for (unsigned int i = 0; i < n; ++i)
        snprintf(hex, sizeof hex, "%02x", d[i]), s += hex;
    return s;
}

// The themes of the image's site that show it (their link ThemeToImage names it).
uint32_t Usage(uint64_t h, const CustomImage& image)
{
    char16_t *data = nullptr, *admin = nullptr, *e = nullptr;
    Sett_GetListOfListObj(h, TableTheme, image.site, &data, &admin, &e);
    free(admin), free(e);
    Xml x(Take(data));
    uint32_t n = 0;
    for (xmlNodePtr theme = x.Root() ? x.Root()->children : nullptr; theme; theme = theme->next)
        for (xmlNodePtr link : Items(Child(Child(theme, "RootXML"), "__Links__")))
            n += Num(Child(link, "LinkType")) == ThemeToImage && Num(Child(link, "LinkTarget")) == image.id;
    return n;
}

CustomImage* FindImage(uint32_t id, std::string& err)
{
    auto it = g_images.find(id);
    if (it == g_images.end())
        return err = "Custom image " + std::to_string(id) + " does not exist.", nullptr;
    return &it->second;
}

bool NameTaken(const std::string& name, uint32_t site, uint32_t exceptId)
{
    for (auto& kv : g_images)
        if (kv.first != exceptId && kv.second.site == site && !strcasecmp(kv.second.name.c_str(), name.c_str()))
            return true;
    return false;
}

// ---------------------------------------------------------------- effective access

struct Client
{
    std::set<std::string> sids; // the user's and its groups'
    std::string device, ip, hardwareId, gateway;
    uint32_t os, theme;
};

// An IPv4 address in host order, from its text or from the number a criterion keeps (the address in network order).
uint32_t Ip4(const std::string& s)
{
    in_addr a{};
    if (s.find('.') == std::string::npos)
        a.s_addr = (uint32_t)strtoul(s.c_str(), nullptr, 10);
    else if (inet_pton(AF_INET, s.c_str(), &a) != 1)
        return 0;
    return ntohl(a.s_addr);
}

// A criterion of a rule: whether the client is one of its entries, turned by its matching mode.
bool Matches(xmlNodePtr rule, const char* flag, const Client& c, bool in)
{
    uint32_t mode = Child(rule, std::string("Flt_MatchMode") + flag) ? Num(Child(rule, std::string("Flt_MatchMode") + flag)) : 1;
    return in == (mode == 1 /* IsOneOfTheFollowing */);
}

bool Listed(xmlNodePtr list, const char* node, const std::string& value)
{
    for (xmlNodePtr item : Items(list))
        if (!strcasecmp(Text(node ? Child(item, node) : item).c_str(), value.c_str()))
            return true;
    return false;
}

bool RuleMatches(xmlNodePtr rule, const Client& c)
{
    auto on = [&](const char* flag) { return Num(Child(rule, std::string("Flt_") + flag)) != 0; };
    if (on("User"))
    {
        bool in = false;
        for (xmlNodePtr item : Items(Child(rule, "User")))
            in |= c.sids.count(Text(Child(item, "User"))) > 0;
        if (!Matches(rule, "User", c, in)) return false;
    }
    if (on("GW") && !Matches(rule, "GW", c, Listed(Child(rule, "GW"), "Flt_GW", c.gateway))) return false;
    if (on("MAC") && !Matches(rule, "MAC", c, Listed(Child(rule, "MAC"), "Flt_MAC", c.hardwareId))) return false;
    if (on("Client") && !Matches(rule, "Client", c, Listed(Child(rule, "Client"), "Name", c.device))) return false;
    if (on("Theme") && !Matches(rule, "Theme", c, Listed(Child(rule, "Theme"), nullptr, std::to_string(c.theme)))) return false;
    if (on("OS"))
    {
        static const std::map<uint32_t, const char*> os = {{1, "win"}, {2, "linux"}, {3, "mac"}, {5, "droid"}, {6, "ios"}, {7, "html5"}, {9, "wyse"}};
        auto it = os.find(c.os);
        if (!Matches(rule, "OS", c, it != os.end() && Num(Child(rule, it->second)))) return false;
    }
    if (on("IP"))
    {
        bool in = false;
        uint32_t ip = Ip4(c.ip);
        for (xmlNodePtr item : Items(Child(rule, "IP")))
        {
            uint32_t from = Ip4(Text(Child(item, "From"))), to = Ip4(Text(Child(item, "To")));
            in |= ip && (ip == from || (to && ip >= from && ip <= to));
        }
        if (!Matches(rule, "IP", c, in)) return false;
    }
    return true;
}

// An item's filter on a site (its per-site settings of that site, else the farm-wide ones): the first enabled rule,
// by priority, whose criteria all match allows or denies; with none, the filter's default does.
bool Allowed(xmlNodePtr item, uint32_t site, const Client& c)
{
    xmlNodePtr all = Child(item, "PerSiteSett"), sett = all ? xmlFirstElementChild(all) : nullptr;
    for (xmlNodePtr n = sett; n; n = xmlNextElementSibling(n))
        if (Num(Child(n, "SiteID")) == site)
            sett = n;
    if (!sett || Num(Child(sett, "Enabled")) == 0 /* Disabled */)
        return false;
    std::vector<xmlNodePtr> rules = Items(Child(sett, "rules"));
    std::stable_sort(rules.begin(), rules.end(), [](xmlNodePtr a, xmlNodePtr b) { return Num(Child(a, "Priority")) < Num(Child(b, "Priority")); });
    for (xmlNodePtr rule : rules)
        if (Num(Child(rule, "Enabled")) && RuleMatches(rule, c))
            return Num(Child(rule, "allow")) == 1 /* AllowCriteriaWhen */;
    return Num(Child(sett, "def_allow")) == 1;
}
} // namespace

// ---------------------------------------------------------------- icons

RS_EXPORT uint32_t Sett_CreateIcon(uint64_t h, LPCWSTR szFilePath, uint32_t dwIconIndex, uint32_t* dwIconID, uint32_t* dwHDIconID, char16_t** szError)
{
    std::lock_guard<std::mutex> guard(g_iconsAndImages);
    uint32_t user, site;
    if (Connection(h, user, site))
        return SetOut(szError, "The session is not logged on to the farm."), RS_NotLoggedIn;
    std::string path = ToUtf8(szFilePath), bytes;
    std::vector<IconImage> images;
    if (!ReadFile(path, bytes))
        return SetOut(szError, "Cannot read the icon file " + path + "."), RS_CreateObj;
    if (!ReadImages(bytes, images))
        return SetOut(szError, path + " is not an icon (.ico) or PNG file."), RS_CreateObj;
    if (dwIconIndex != 0) // an .ico or PNG file holds one icon
        return SetOut(szError, path + " holds no icon at index " + std::to_string(dwIconIndex) + "."), RS_CreateObj;
    if (dwIconID) *dwIconID = StoreIcon(Pick(images, false));
    if (dwHDIconID) *dwHDIconID = StoreIcon(Pick(images, true));
    return RS_OK;
}

RS_EXPORT uint32_t Sett_CreateIconFromData(uint64_t h, const char* szIconData, uint32_t dwIconSize, uint32_t dwIconDimensions, BOOL bHDIconType,
                                           uint32_t* dwIconID, char16_t** szError)
{
    std::lock_guard<std::mutex> guard(g_iconsAndImages);
    uint32_t user, site;
    if (Connection(h, user, site))
        return SetOut(szError, "The session is not logged on to the farm."), RS_NotLoggedIn;
    std::string hex = szIconData ? szIconData : "", bytes;
    for (size_t i = 0; i + 1 < hex.size() && isxdigit((unsigned char)hex[i]) && isxdigit((unsigned char)hex[i + 1]); i += 2)
        bytes += (char)strtoul(hex.substr(i, 2).c_str(), nullptr, 16);
    std::vector<IconImage> images;
    if (bytes.size() * 2 != hex.size() || bytes.size() != dwIconSize)
        return SetOut(szError, "The icon data is not " + std::to_string(dwIconSize) + " bytes of hex text."), RS_CreateObj;
    if (!ReadImages(bytes, images))
        return SetOut(szError, "The icon data is not an icon (.ico) or PNG image."), RS_CreateObj;
    if (dwIconID) *dwIconID = StoreIcon(Pick(images, bHDIconType));
    return RS_OK;
}

RS_EXPORT uint32_t Sett_GetPubObjIcon(uint64_t h, uint32_t dwPubObjID, uint32_t dwFormat, uint32_t dwIconSize, LPCWSTR szIconFolderPath, LPCWSTR szIconExt,
                                      char16_t** szIconSavePath, char16_t** szError)
{
    char16_t *data = nullptr, *e = nullptr;
    if (uint32_t rc = Sett_GetPubObjByID(h, dwPubObjID, 0, 0, 0, &data, &e))
        return free(data), SetOut(szError, Take(e)), rc;
    std::lock_guard<std::mutex> guard(g_iconsAndImages);
    Xml x(Take(data));
    std::vector<const IconImage*> images;
    for (const char* node : {"IconID", "HDIconID"})
    {
        auto it = g_icons.find(Num(Child(x.Root(), node)));
        if ((dwIconSize & (node[0] == 'I' ? 1 /* Normal */ : 2 /* HighDefinition */)) && it != g_icons.end() &&
            std::find(images.begin(), images.end(), &it->second) == images.end())
            images.push_back(&it->second);
    }
    if (images.empty())
        return SetOut(szError, "Published item " + std::to_string(dwPubObjID) + " has no icon of that size."), RS_GetObj;
    std::string bytes = IcoFile(images), err, path;
    if (dwFormat == 1 /* PNG */ && !ImagePng(*images[0], bytes, err))
        return SetOut(szError, err), RS_GetObj;
    if (!WriteFile(ToUtf8(szIconFolderPath), std::to_string(dwPubObjID) + ToUtf8(szIconExt), bytes, path))
        return SetOut(szError, "Cannot write the icon to " + path + "."), RS_GetObj;
    SetOut(szIconSavePath, path);
    return RS_OK;
}

// ---------------------------------------------------------------- themes' custom images

RS_EXPORT uint32_t Sett_GetThemeCustomImage(uint64_t h, uint32_t dwSiteID, UnicodeBuffer* themeCustomImage, UnicodeBuffer* error)
{
    std::lock_guard<std::mutex> guard(g_iconsAndImages);
    uint32_t user, site;
    std::string err;
    if (Connection(h, user, site))
        return SetBuf(themeCustomImage, "<RootXML/>"), SetBuf(error, "The session is not logged on to the farm."), RS_NotLoggedIn;
    if (ObjectData(h, TableSite, dwSiteID ? dwSiteID : site, 0, err).empty())
        return SetBuf(themeCustomImage, "<RootXML/>"), SetBuf(error, "Site " + std::to_string(dwSiteID) + " does not exist."), RS_InvalidSite;
    std::string xml = "<RootXML>";
    int n = 0;
    char tag[16];
    for (auto& kv : g_images)
        if (kv.second.site == (dwSiteID ? dwSiteID : site))
        {
            const CustomImage& i = kv.second;
            snprintf(tag, sizeof tag, "item_%04d", n++);
            xml += std::string("<") + tag + ">" + Tag("ID", std::to_string(i.id)) + Tag("Name", i.name) + Tag("SiteID", std::to_string(i.site)) +
                   Tag("Format", std::to_string(i.format)) + Tag("MD5", i.md5) + Tag("Size", std::to_string(i.bytes.size())) +
                   Tag("Usage", std::to_string(Usage(h, i))) + Tag("AdminCreate", i.admin) + Tag("AdminLastMod", i.admin) +
                   Tag("TimeCreate", std::to_string(i.time)) + Tag("TimeLastMod", std::to_string(i.time)) + "</" + tag + ">";
        }
    SetBuf(themeCustomImage, xml + "</RootXML>");
    return RS_OK;
}

RS_EXPORT uint32_t Sett_CreateThemeCustomImage(uint64_t h, LPCWSTR szName, uint32_t dwFormat, uint32_t dwSiteID, LPCWSTR szFilePath, char16_t** szError)
{
    std::lock_guard<std::mutex> guard(g_iconsAndImages);
    uint32_t user, site;
    if (Connection(h, user, site))
        return SetOut(szError, "The session is not logged on to the farm."), RS_NotLoggedIn;
    CustomImage i{0, dwSiteID ? dwSiteID : site, dwFormat, (uint32_t)time(nullptr), ToUtf8(szName)};
    std::string path = ToUtf8(szFilePath), err;
    if (ObjectData(h, TableSite, i.site, 0, err).empty())
        return SetOut(szError, "Site " + std::to_string(i.site) + " does not exist."), RS_InvalidSite;
    if (i.name.empty())
        return SetOut(szError, "The name must not be empty."), RS_CreateObj;
    if (NameTaken(i.name, i.site, 0))
        return SetOut(szError, "An image named '" + i.name + "' already exists."), RS_AlreadyThere;
    if (!ReadFile(path, i.bytes))
        return SetOut(szError, "Cannot read the image file " + path + "."), RS_CreateObj;
    if (dwFormat > 2 || !IsFormat(dwFormat, i.bytes))
        return SetOut(szError, path + " is not a " + (dwFormat > 2 ? "known" : g_imageExt[dwFormat] + 1) + " image."), RS_CreateObj;
    Xml admin(ObjectData(h, TableAdmin, user, 0, err));
    i.admin = Text(Child(admin.Root(), "AdminName"));
    i.md5 = Md5(i.bytes);
    i.id = g_nextImage++;
    g_images[i.id] = i;
    return RS_OK;
}

RS_EXPORT uint32_t Sett_RenameThemeCustomImageName(uint64_t h, uint32_t dwID, LPCWSTR szName, char16_t** szError)
{
    std::lock_guard<std::mutex> guard(g_iconsAndImages);
    uint32_t user, site;
    std::string err, name = ToUtf8(szName);
    if (Connection(h, user, site))
        return SetOut(szError, "The session is not logged on to the farm."), RS_NotLoggedIn;
    CustomImage* i = FindImage(dwID, err);
    if (!i)
        return SetOut(szError, err), RS_UpdateObj;
    if (name.empty())
        return SetOut(szError, "The name must not be empty."), RS_UpdateObj;
    if (NameTaken(name, i->site, dwID))
        return SetOut(szError, "An image named '" + name + "' already exists."), RS_AlreadyThere;
    i->name = name;
    return RS_OK;
}

RS_EXPORT uint32_t Sett_DeleteThemeCustomImage(uint64_t h, uint32_t dwID, char16_t** szError)
{
    std::lock_guard<std::mutex> guard(g_iconsAndImages);
    uint32_t user, site;
    std::string err;
    if (Connection(h, user, site))
        return SetOut(szError, "The session is not logged on to the farm."), RS_NotLoggedIn;
    CustomImage* i = FindImage(dwID, err);
    if (!i)
        return SetOut(szError, err), RS_DeleteObj;
    if (uint32_t used = Usage(h, *i))
        return SetOut(szError, "The image is shown by " + std::to_string(used) + " theme(s)."), RS_DeleteObj;
    g_images.erase(dwID);
    return RS_OK;
}

RS_EXPORT uint32_t Sett_GetThemeCustomImageFile(uint64_t h, uint32_t dwID, LPCWSTR szDirPath, char16_t** szFilePath, char16_t** szError)
{
    std::lock_guard<std::mutex> guard(g_iconsAndImages);
    uint32_t user, site;
    std::string err, path;
    if (Connection(h, user, site))
        return SetOut(szError, "The session is not logged on to the farm."), RS_NotLoggedIn;
    CustomImage* i = FindImage(dwID, err);
    if (!i)
        return SetOut(szError, err), RS_GetObj;
    if (!WriteFile(ToUtf8(szDirPath), i->name + g_imageExt[i->format], i->bytes, path))
        return SetOut(szError, "Cannot write the image to " + path + "."), RS_GetObj;
    SetOut(szFilePath, path);
    return RS_OK;
}

// ---------------------------------------------------------------- effective access

RS_EXPORT uint32_t Sett_PubEffectiveAccess(uint64_t h, uint32_t dwSiteId, LPCWSTR szUsername, LPCWSTR szDeviceName, uint32_t dwDeviceOS,
                                           LPCWSTR szPrivateIP, LPCWSTR szPublicIP, LPCWSTR szHardwareId, LPCWSTR szGatewayIP, uint32_t dwThemeId,
                                           char16_t** rData, char16_t** rError)
{
    uint32_t user, site;
    if (Connection(h, user, site))
        return SetOut(rError, "The session is not logged on to the farm."), RS_NotLoggedIn;
    site = dwSiteId ? dwSiteId : site;
    Client c{{}, ToUtf8(szDeviceName), ToUtf8(szPrivateIP), ToUtf8(szHardwareId), ToUtf8(szGatewayIP), dwDeviceOS, dwThemeId};
    std::string account = AccountName(ToUtf8(szUsername)), warnings;
    std::string sid = AccountSid(account);
    if (sid.empty())
        warnings = "The user " + account + " is not in the farm's directory.";
    else
        c.sids.insert(sid);
    if (passwd* pw = getpwnam(account.c_str())) // the groups of a user of this machine
    {
        int n = 64;
        std::vector<gid_t> groups(n);
        if (getgrouplist(account.c_str(), pw->pw_gid, groups.data(), &n) < 0)
            groups.resize(n), getgrouplist(account.c_str(), pw->pw_gid, groups.data(), &n);
        for (int i = 0; i < n; ++i)
            if (group* g = getgrgid(groups[i]))
                if (!(sid = AccountSid(g->gr_name)).empty())
                    c.sids.insert(sid);
    }
    char16_t *data = nullptr, *e = nullptr;
    if (uint32_t rc = Sett_GetListOfPubObj(h, 0xFFFFFFFF, nullptr, 0, site, 0, &data, &e))
        return free(data), SetOut(rError, Take(e)), rc;
    Xml x(Take(data));
    std::map<uint32_t, std::pair<uint32_t, bool>> items; // id: parent, allowed by its own filter
    for (xmlNodePtr item = x.Root() ? x.Root()->children : nullptr; item; item = item->next)
        items[Num(Child(item, "ID"))] = {Num(Child(item, "ParentID")), Allowed(item, site, c)};
    std::string ids;
    for (auto& kv : items)
    {
        bool allowed = kv.second.second; // and every folder above it
        for (uint32_t p = kv.second.first; allowed && p && items.count(p); p = items[p].first)
            allowed = items[p].second;
        if (allowed)
            ids += (ids.empty() ? "" : ";") + std::to_string(kv.first);
    }
    SetOut(rData, ids);
    if (!warnings.empty())
        SetOut(rError, warnings);
    return RS_OK;
}

// ---------------------------------------------------------------- client policies from a file

// A client policy of a file (action 1, Client_Policy_File) made complete: every node of a new object of the table, the
// file's where it has one; nodes the table does not know are left out.
RS_EXPORT uint32_t Sett_AddRemoveDefaults(uint32_t action, uint32_t dwTableID, LPCWSTR rDataIn, char16_t** rDataOut, uint32_t dwFlags)
{
    std::string doc;
    Xml in(ToUtf8(rDataIn));
    if (action != 1 || !in.Root() || !ReadData("tables/" + std::to_string(dwTableID) + ".xml", doc))
        return SetOut(rDataOut, "<RootXML/>"), RS_GetObj;
    Xml policy(doc);
    for (xmlNodePtr n = xmlFirstElementChild(policy.Root()), next; n; n = next)
    {
        next = xmlNextElementSibling(n);
        if (xmlNodePtr given = Child(in.Root(), (const char*)n->name))
            xmlFreeNode(xmlReplaceNode(n, xmlDocCopyNode(given, policy.doc, 1)));
    }
    SetOut(rDataOut, policy.Dump());
    return RS_OK;
}
