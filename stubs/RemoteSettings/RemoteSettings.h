// Stand-in for RemoteSettings.dll, the RAS farm's native API (header shared by the stand-in's files).
// ABI as the engine's P/Invokes use it: strings are UTF-16 (char16_t), allocated here and freed by
// Sett_FreeMem; BOOL is 4 bytes; 0 is success for uint results; a UnicodeBuffer parameter is a
// pointer to { char16_t* data; uint32_t length; } that the library fills.
#pragma once

#include <libxml/parser.h>
#include <libxml/tree.h>

#include <strings.h>

#include <cstdint>
#include <cstdlib>
#include <cstring>
#include <string>
#include <utility>
#include <vector>

#define RS_EXPORT extern "C" __attribute__((visibility("default")))

typedef int32_t BOOL;
typedef const char16_t* LPCWSTR;

struct UnicodeBuffer
{
    char16_t* data;
    uint32_t length;
};

// Error codes, as the engine's ErrorCode enum numbers them.
enum : uint32_t
{
    RS_OK = 0,
    RS_NotLoggedIn = 1,
    RS_ExportFailed = 2,
    RS_ImportFailed = 3,
    RS_ObjLocked = 6,
    RS_GetObj = 7,
    RS_UpdateObj = 10,
    RS_UnlockObj = 11,
    RS_CreateObj = 13,
    RS_DeleteObj = 14,
    RS_UnlockTable = 17,
    RS_GetTableData = 18,
    RS_AlreadyThere = 20,
    RS_Generic = 22,
    RS_Logon = 70,
    RS_ConnectionFailed = 71,
    RS_DeleteSiteInUse = 74,
    RS_InvalidSite = 120,
    RS_IntSettLicensing = 0x100004,
    RS_LicenseSignin = 0x6000c9,
};

std::string ToUtf8(LPCWSTR s);
std::u16string ToUtf16(const std::string& s);
char16_t* Dup16(const std::string& utf8);
void SetOut(char16_t** out, const std::string& utf8);
void SetBuf(UnicodeBuffer* buf, const std::string& utf8);
bool ReadFile(const std::string& path, std::string& bytes); // a file's bytes; false when it cannot be read (Farm.cpp)
bool ReadData(const std::string& rel, std::string& text);   // a data file of the farm (RemoteSettings.farm/ beside this library) (Farm.cpp)
std::string AccountName(const std::string& account); // an account's name without its domain (DOMAIN\name, name@domain) (Administrators.cpp)
std::string AccountSid(const std::string& account); // the SID of an account of the farm's directory (Administrators.cpp)
bool IsThisMachine(const std::string& server);       // a name or address of this machine, with or without a port (Farm.cpp)
std::string HostName();                              // this machine's name as the system gives it (Farm.cpp)
std::string FarmAdmin();                             // the farm administrator's account: RAS_FARM_ADMIN, default "administrator" (Farm.cpp)
const char* const FarmVersion = "21.2.2";            // the version of the farm and of its agents
const char* OrderNode(uint32_t table);                // the node that holds an object's place in its table's order, nullptr for a table the engine does not order (Farm.cpp)
void AgentLog(uint32_t level, const std::string& line); // a line of this machine's broker's log, kept at its log level (BrokerLog.cpp)
uint32_t AgentLogLevel();                              // the log level of this machine's broker, standard again when a raised level's duration ends (BrokerLog.cpp)
// OpenSSL's helpers of the certificate jobs (Crypto.cpp).
struct x509_st;
struct evp_pkey_st;
struct X509_name_st;
struct bio_st;
std::string Base64(const unsigned char* p, size_t n);
std::string BioText(bio_st* bio); // what a memory BIO holds
bool CertMatchesKey(x509_st* cert, evp_pkey_st* key, char16_t** err); // both read and matching; else the error text
// A new self-signed certificate of a key (nullptr when it cannot be made): subject and issuer the name given, valid from now
// plus notBefore seconds to now plus notAfter, with the extensions given (name, value; an empty value is left out).
x509_st* SelfSignedCert(evp_pkey_st* key, X509_name_st* subject, long notBefore, long notAfter, const std::vector<std::pair<std::string, std::string>>& extensions);

// What the files of the farm's jobs share to read what the farm's entry points answer (XML in UTF-16).
namespace rs
{
// A string the library allocated for an out parameter, as UTF-8; the allocation is freed.
inline std::string Take(char16_t* p)
{
    std::string s = ToUtf8(p);
    free(p);
    return s;
}

// Names (of accounts, objects, machines) are the same whatever their case.
inline bool SameName(const std::string& a, const std::string& b) { return strcasecmp(a.c_str(), b.c_str()) == 0; }

// Text for an element or an attribute value.
inline std::string Esc(const std::string& s)
{
    std::string o;
    for (char c : s)
        switch (c)
        {
        case '<': o += "&lt;"; break;
        case '>': o += "&gt;"; break;
        case '&': o += "&amp;"; break;
        case '"': o += "&quot;"; break;
        default: o += c;
        }
    return o;
}

inline std::string Attr(xmlNodePtr node, const char* name)
{
    xmlChar* v = node ? xmlGetProp(node, BAD_CAST name) : nullptr;
    std::string s = v ? (const char*)v : "";
    xmlFree(v);
    return s;
}

inline xmlNodePtr Child(xmlNodePtr parent, const char* name)
{
    for (xmlNodePtr n = parent ? parent->children : nullptr; n; n = n->next)
        if (n->type == XML_ELEMENT_NODE && strcmp((const char*)n->name, name) == 0)
            return n;
    return nullptr;
}

inline std::string Text(xmlNodePtr node)
{
    xmlChar* t = node ? xmlNodeGetContent(node) : nullptr;
    std::string s = t ? (const char*)t : "";
    xmlFree(t);
    return s;
}

inline uint32_t Num(const std::string& s) { return (uint32_t)strtoul(s.c_str(), nullptr, 10); }
inline uint32_t Num(xmlNodePtr node) { return Num(Text(node)); }

// The farm's record of who made an object and when (AdminCreate, AdminLastMod, TimeCreate, TimeLastMod) put in
// its own XML, in place of what a saved copy holds: the engine reads a certificate or a published item from this one document.
inline void AddAdmin(xmlDocPtr doc, xmlNodePtr root, xmlNodePtr adminRoot)
{
    for (xmlNodePtr n = root && adminRoot ? adminRoot->children : nullptr; n; n = n->next)
    {
        if (xmlNodePtr old = Child(root, (const char*)n->name))
            xmlUnlinkNode(old), xmlFreeNode(old);
        xmlAddChild(root, xmlDocCopyNode(n, doc, 1));
    }
}

// An element with its text.
inline std::string Tag(const std::string& name, const std::string& value) { return "<" + name + ">" + Esc(value) + "</" + name + ">"; }

// The elements named so (by local name, whatever their namespace) below a node, in document order; First: the first of them.
inline void Find(xmlNodePtr n, const char* name, std::vector<xmlNodePtr>& found)
{
    for (xmlNodePtr c = n ? n->children : nullptr; c; c = c->next)
        if (c->type == XML_ELEMENT_NODE)
        {
            if (strcmp((const char*)c->name, name) == 0)
                found.push_back(c);
            Find(c, name, found);
        }
}

inline xmlNodePtr First(xmlNodePtr n, const char* name)
{
    std::vector<xmlNodePtr> found;
    Find(n, name, found);
    return found.empty() ? nullptr : found[0];
}

inline std::string Dump(xmlNodePtr node)
{
    xmlBufferPtr buf = xmlBufferCreate();
    xmlNodeDump(buf, node->doc, node, 0, 0);
    std::string s((const char*)xmlBufferContent(buf), xmlBufferLength(buf));
    xmlBufferFree(buf);
    return s;
}

// An object's XML (blank text left out); Get and Set read and change a child of the root (or of a parent given).
struct Xml
{
    xmlDocPtr doc;
    explicit Xml(const std::string& text)
        : doc(text.empty() ? nullptr : xmlReadMemory(text.data(), (int)text.size(), nullptr, "UTF-8", XML_PARSE_NOBLANKS | XML_PARSE_NONET | XML_PARSE_NOERROR | XML_PARSE_NOWARNING)) {}
    ~Xml() { if (doc) xmlFreeDoc(doc); }
    xmlNodePtr Root() const { return doc ? xmlDocGetRootElement(doc) : nullptr; }
    xmlNodePtr Child(const char* name, xmlNodePtr parent = nullptr) const { return rs::Child(parent ? parent : Root(), name); }
    std::string Get(const char* name, xmlNodePtr parent = nullptr) const { return Text(Child(name, parent)); }
    void Set(const char* name, const std::string& value)
    {
        if (xmlNodePtr n = Child(name))
        {
            xmlChar* escaped = xmlEncodeSpecialChars(doc, BAD_CAST value.c_str());
            xmlNodeSetContent(n, escaped);
            xmlFree(escaped);
        }
    }
    std::string Dump() const { return rs::Dump(Root()); }
};

// The session's connection (UserID, ConnSiteID) as the farm reports it; non-zero when the session is not logged on (Farm.cpp).
uint32_t Connection(uint64_t h, uint32_t& userId, uint32_t& siteId);
// An object's data as the farm holds it ("" when there is none), and the farm's error (Farm.cpp).
std::string ObjectData(uint64_t h, uint32_t table, uint32_t id, BOOL lock, std::string& err);
} // namespace rs
