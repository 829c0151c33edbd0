// Stand-in for RemoteSettings.dll, the RAS farm's native API: the site's certificate store (table 77) and the
// priority order of a table's objects. Certificates are list objects of the farm (Farm.cpp keeps, locks and
// names them); what makes one is done here for real with OpenSSL: a self-signed certificate or a request
// (with its key) is generated, a PEM certificate and key are imported, and a signed certificate or an
// intermediate chain is attached later. Let's Encrypt and its commands need the ACME service, which this
// machine cannot reach (Unsupported.cpp).
#include "RemoteSettings.h"

#include <openssl/evp.h>
#include <openssl/pem.h>
#include <openssl/x509v3.h>

#include <arpa/inet.h>

#include <cstdlib>
#include <cstring>
#include <ctime>
#include <fstream>
#include <functional>
#include <sstream>

extern "C"
{
uint32_t Sett_GetNewListObj(uint64_t h, uint32_t table, LPCWSTR name, uint32_t siteId, UnicodeBuffer* data, uint32_t type, UnicodeBuffer* err);
uint32_t Sett_SaveNewListObj(uint64_t h, uint32_t table, LPCWSTR name, LPCWSTR data, int32_t installFlags, LPCWSTR rdsUsersSids, LPCWSTR username,
                             LPCWSTR password, uint32_t siteId, uint32_t* id, char16_t** err);
uint32_t Sett_GetListObjByID(uint64_t h, uint32_t table, uint32_t id, uint32_t onBehalfId, BOOL azureStatus, BOOL lock, char16_t** data,
                             char16_t** adminData, uint32_t* siteId, char16_t** err);
uint32_t Sett_GetListObjByName(uint64_t h, uint32_t table, LPCWSTR name, BOOL lock, uint32_t siteId, char16_t** data, char16_t** adminData,
                               uint32_t* id, char16_t** err);
uint32_t Sett_GetListOfListObj(uint64_t h, uint32_t table, uint32_t siteId, char16_t** data, char16_t** adminData, char16_t** err);
uint32_t Sett_SetListObj(uint64_t h, uint32_t table, uint32_t id, uint32_t siteId, LPCWSTR name, uint32_t flags, LPCWSTR data, char16_t** err);
uint32_t Sett_GetGenTable(uint64_t h, uint32_t table, uint32_t siteId, BOOL lock, UnicodeBuffer* data, UnicodeBuffer* err);
uint32_t Sett_RemoveListObj(uint64_t h, uint32_t table, LPCWSTR name, uint32_t id, BOOL uninstall, LPCWSTR agentName, LPCWSTR username,
                            LPCWSTR password, char16_t** err);
}

namespace
{
const uint32_t TableCertificate = 77;
enum : uint32_t { SelfSigned = 0, Request = 1, Imported = 2 };           // CertType
enum : uint32_t { Valid = 0, Expiring = 1, Expired = 2, InProgress = 3 }; // CertStatus

using rs::AddAdmin;
using rs::Take;
using rs::Xml;

std::string Pem(int (*write)(BIO*, void*), void* obj)
{
    BIO* bio = BIO_new(BIO_s_mem());
    std::string s = write(bio, obj) ? BioText(bio) : "";
    BIO_free(bio);
    return s;
}

std::string CertPem(X509* x) { return Pem([](BIO* b, void* o) { return PEM_write_bio_X509(b, (X509*)o); }, x); }
std::string KeyPem(EVP_PKEY* k) { return Pem([](BIO* b, void* o) { return PEM_write_bio_PrivateKey(b, (EVP_PKEY*)o, nullptr, nullptr, 0, nullptr, nullptr); }, k); }
std::string RequestPem(X509_REQ* r) { return Pem([](BIO* b, void* o) { return PEM_write_bio_X509_REQ(b, (X509_REQ*)o); }, r); }

// CertificateKeySize (1024, 2048, 4096, 3072) from the key's bits
uint32_t KeySizeOf(EVP_PKEY* key)
{
    switch (EVP_PKEY_get_bits(key))
    {
    case 1024: return 0;
    case 2048: return 1;
    case 4096: return 2;
    case 3072: return 3;
    default: return 0xFF;
    }
}

// What a certificate says of itself: its PEM (and the chain after it), validity, common name and fingerprint.
void Describe(Xml& x, X509* cert, const std::string& chain)
{
    x.Set("CertPublicKey", CertPem(cert));
    x.Set("CertIntermediate", chain);
    struct tm tm = {};
    ASN1_TIME_to_tm(X509_get0_notAfter(cert), &tm);
    time_t expires = timegm(&tm), now = time(nullptr);
    x.Set("ExpireDateInSec", std::to_string((unsigned long long)expires));
    x.Set("CertStatus", std::to_string(expires < now ? Expired : expires < now + 30L * 24 * 3600 ? Expiring : Valid));
    char cn[256] = "";
    X509_NAME_get_text_by_NID(X509_get_subject_name(cert), NID_commonName, cn, sizeof cn);
    x.Set("CertCommonName", cn);
    unsigned char md[EVP_MAX_MD_SIZE];
    unsigned int len = 0;
    X509_digest(cert, EVP_sha256(), md, &len);
    x.Set("CertFingerprint", Base64(md, len));
    if (EVP_PKEY* key = X509_get0_pubkey(cert))
        x.Set("CertKeysize", std::to_string(KeySizeOf(key)));
}

// Saves a new certificate of the store from the table's template, with the fields the caller gives.
uint32_t Save(uint64_t h, LPCWSTR name, uint32_t siteId, LPCWSTR description, uint32_t usage, BOOL enabled, uint32_t type,
              const std::function<void(Xml&)>& fill, uint32_t* id, char16_t** err)
{
    UnicodeBuffer data = {}, error = {};
    uint32_t rc = Sett_GetNewListObj(h, TableCertificate, name, siteId, &data, 0, &error);
    std::string doc = Take(data.data), msg = Take(error.data);
    if (rc)
        return SetOut(err, msg), rc;
    Xml x(doc);
    x.Set("CertName", ToUtf8(name));
    x.Set("CertDescription", ToUtf8(description));
    x.Set("CertUsage", std::to_string(usage));
    x.Set("CertEnabled", enabled ? "1" : "0");
    x.Set("CertType", std::to_string(type));
    fill(x);
    return Sett_SaveNewListObj(h, TableCertificate, name, ToUtf16(x.Dump()).c_str(), 0, nullptr, nullptr, nullptr, siteId, id, err);
}

int KeyBits(uint32_t keySize) { return keySize == 0 ? 1024 : keySize == 2 ? 4096 : keySize == 3 ? 3072 : 2048; }

// The subject of a generated certificate or request, and its alternate names ("dns:a, ip:1.2.3.4, b").
void Subject(X509_NAME* n, LPCWSTR country, LPCWSTR state, LPCWSTR city, LPCWSTR org, LPCWSTR unit, LPCWSTR email, LPCWSTR commonName)
{
    const std::pair<const char*, LPCWSTR> parts[] = {{"C", country}, {"ST", state}, {"L", city}, {"O", org}, {"OU", unit}, {"emailAddress", email}, {"CN", commonName}};
    for (auto& p : parts)
        if (!ToUtf8(p.second).empty())
            X509_NAME_add_entry_by_txt(n, p.first, MBSTRING_UTF8, (const unsigned char*)ToUtf8(p.second).c_str(), -1, -1, 0);
}

std::string AltNames(LPCWSTR names)
{
    std::string all = ToUtf8(names), san;
    std::stringstream list(all);
    for (std::string item; std::getline(list, item, ',');)
    {
        item.erase(0, item.find_first_not_of(" \t"));
        item.erase(item.find_last_not_of(" \t") + 1);
        if (item.empty())
            continue;
        std::string lower = item.substr(0, 4);
        for (char& c : lower) c = (char)tolower(c);
        bool ip = lower.rfind("ip:", 0) == 0;
        if (ip || lower == "dns:")
            item = item.substr(ip ? 3 : 4);
        unsigned char buf[16];
        ip = ip || inet_pton(AF_INET, item.c_str(), buf) == 1 || inet_pton(AF_INET6, item.c_str(), buf) == 1;
        san += (san.empty() ? "" : ",") + std::string(ip ? "IP:" : "DNS:") + item;
    }
    return san;
}
} // namespace

RS_EXPORT uint32_t Sett_GetListOfCertObj(uint64_t h, uint32_t siteId, UnicodeBuffer* list, UnicodeBuffer* error)
{
    char16_t *data = nullptr, *admin = nullptr, *err = nullptr;
    uint32_t rc = Sett_GetListOfListObj(h, TableCertificate, siteId, &data, &admin, &err);
    Xml x(Take(data)), a(Take(admin));
    for (xmlNodePtr i = x.Root() ? x.Root()->children : nullptr, j = a.Root() ? a.Root()->children : nullptr; i && j; i = i->next, j = j->next)
        AddAdmin(x.doc, rs::Child(i, "RootXML"), rs::Child(j, "RootXML"));
    SetBuf(list, rc ? "<ItemList/>" : x.Dump());
    SetBuf(error, Take(err));
    return rc;
}

RS_EXPORT uint32_t Sett_GetCertObjByName(uint64_t h, LPCWSTR name, uint32_t siteId, BOOL lock, uint32_t* id, UnicodeBuffer* cert, UnicodeBuffer* error)
{
    char16_t *data = nullptr, *admin = nullptr, *err = nullptr;
    uint32_t rc = Sett_GetListObjByName(h, TableCertificate, name, lock, siteId, &data, &admin, id, &err);
    std::string doc = Take(data), msg = Take(err);
    Xml x(doc), a(Take(admin));
    AddAdmin(x.doc, x.Root(), a.Root());
    doc = x.Root() ? x.Dump() : doc;
    if (!rc && doc.empty())
        rc = RS_GetObj, msg = "No certificate named '" + ToUtf8(name) + "' exists.";
    SetBuf(cert, rc ? "<RootXML/>" : doc);
    SetBuf(error, msg);
    return rc;
}

RS_EXPORT uint32_t Sett_GetCertObjByID(uint64_t h, uint32_t id, BOOL lock, UnicodeBuffer* cert, UnicodeBuffer* error)
{
    char16_t *data = nullptr, *admin = nullptr, *err = nullptr;
    uint32_t site = 0;
    uint32_t rc = Sett_GetListObjByID(h, TableCertificate, id, 0, 0, lock, &data, &admin, &site, &err);
    std::string doc = Take(data), msg = Take(err);
    Xml x(doc), a(Take(admin));
    AddAdmin(x.doc, x.Root(), a.Root());
    doc = x.Root() ? x.Dump() : doc;
    if (!rc && doc.empty())
        rc = RS_GetObj, msg = "Certificate " + std::to_string(id) + " does not exist.";
    SetBuf(cert, rc ? "<RootXML/>" : doc);
    SetBuf(error, msg);
    return rc;
}

RS_EXPORT uint32_t Sett_GenerateSelfSignedCertificate(uint64_t h, LPCWSTR name, uint32_t siteId, LPCWSTR description, uint32_t usage, BOOL enabled,
                                                      uint32_t keySize, LPCWSTR country, uint32_t expireInMonths, LPCWSTR state, LPCWSTR city,
                                                      LPCWSTR org, LPCWSTR unit, LPCWSTR email, LPCWSTR commonName, LPCWSTR altNames, uint32_t* id,
                                                      char16_t** err)
{
    EVP_PKEY* key = EVP_RSA_gen(KeyBits(keySize));
    X509_NAME* subject = X509_NAME_new();
    Subject(subject, country, state, city, org, unit, email, commonName);
    X509* cert = SelfSignedCert(key, subject, 0, (long)(expireInMonths * 365 / 12) * 24 * 3600, {{"subjectAltName", AltNames(altNames)}});
    X509_NAME_free(subject);
    uint32_t rc = cert ? Save(h, name, siteId, description, usage, enabled, SelfSigned, [&](Xml& x) {
        Describe(x, cert, "");
        x.Set("CertPrivateKey", KeyPem(key));
        x.Set("CertAlternateName", ToUtf8(altNames));
    }, id, err) : (SetOut(err, "The certificate could not be generated."), RS_Generic);
    X509_free(cert);
    EVP_PKEY_free(key);
    return rc;
}

// A request: its key stays in the store, the request goes to the file named, to be signed by a CA;
// the signed certificate comes back with Sett_SetCertObj.
RS_EXPORT uint32_t Sett_GenerateRequestCertificate(uint64_t h, LPCWSTR name, uint32_t siteId, LPCWSTR description, uint32_t usage, BOOL enabled,
                                                   uint32_t keySize, LPCWSTR country, LPCWSTR state, LPCWSTR city, LPCWSTR org, LPCWSTR unit,
                                                   LPCWSTR email, LPCWSTR commonName, LPCWSTR requestFile, LPCWSTR altNames, uint32_t* id, char16_t** err)
{
    EVP_PKEY* key = EVP_RSA_gen(KeyBits(keySize));
    X509_REQ* req = X509_REQ_new();
    X509_REQ_set_version(req, 0);
    X509_REQ_set_pubkey(req, key);
    Subject(X509_REQ_get_subject_name(req), country, state, city, org, unit, email, commonName);
    std::string san = AltNames(altNames);
    bool ok = key != nullptr;
    if (!san.empty())
    {
        STACK_OF(X509_EXTENSION)* exts = sk_X509_EXTENSION_new_null();
        X509_EXTENSION* ext = X509V3_EXT_conf(nullptr, nullptr, "subjectAltName", san.c_str());
        ok = ok && ext && sk_X509_EXTENSION_push(exts, ext) && X509_REQ_add_extensions(req, exts);
        sk_X509_EXTENSION_pop_free(exts, X509_EXTENSION_free);
    }
    ok = ok && X509_REQ_sign(req, key, EVP_sha256());
    std::string pem = ok ? RequestPem(req) : "";
    std::ofstream out(ToUtf8(requestFile), std::ios::binary);
    ok = ok && out && (out << pem);
    out.close();
    uint32_t rc = ok ? Save(h, name, siteId, description, usage, enabled, Request, [&](Xml& x) {
        x.Set("CertPublicKey", pem);
        x.Set("CertPrivateKey", KeyPem(key));
        x.Set("CertStatus", std::to_string(InProgress));
        x.Set("CertKeysize", std::to_string(KeySizeOf(key)));
        x.Set("CertCommonName", ToUtf8(commonName));
        x.Set("CertAlternateName", ToUtf8(altNames));
    }, id, err) : (SetOut(err, "The request could not be generated or written to " + ToUtf8(requestFile) + "."), RS_Generic);
    X509_REQ_free(req);
    EVP_PKEY_free(key);
    return rc;
}

// The first certificate of a PEM file; what follows it is the chain.
static X509* ReadCert(const std::string& file, std::string& chain)
{
    std::string pem;
    ReadFile(file, pem);
    BIO* bio = BIO_new_mem_buf(pem.data(), (int)pem.size());
    X509* cert = PEM_read_bio_X509(bio, nullptr, nullptr, nullptr);
    std::string rest;
    while (X509* next = PEM_read_bio_X509(bio, nullptr, nullptr, nullptr))
        rest += CertPem(next), X509_free(next);
    BIO_free(bio);
    chain = rest;
    return cert;
}

RS_EXPORT uint32_t Sett_ImportCertificate(uint64_t h, LPCWSTR name, uint32_t siteId, LPCWSTR description, LPCWSTR privateKeyFile, LPCWSTR certificateFile,
                                          uint32_t usage, BOOL enabled, uint32_t* id, char16_t** err)
{
    std::string chain, keyText;
    ReadFile(ToUtf8(privateKeyFile), keyText);
    X509* cert = ReadCert(ToUtf8(certificateFile), chain);
    BIO* bio = BIO_new_mem_buf(keyText.data(), (int)keyText.size());
    EVP_PKEY* key = PEM_read_bio_PrivateKey(bio, nullptr, nullptr, nullptr);
    BIO_free(bio);
    uint32_t rc = CertMatchesKey(cert, key, err) ? Save(h, name, siteId, description, usage, enabled, Imported, [&](Xml& x) {
        Describe(x, cert, chain);
        x.Set("CertPrivateKey", KeyPem(key));
    }, id, err) : RS_Generic;
    X509_free(cert);
    EVP_PKEY_free(key);
    return rc;
}

// Saves a certificate's data; a signed certificate for a request (publicKeyFile) must match the request's key and
// makes it an imported one, an intermediate chain (intermediateFile) is kept with an imported certificate.
RS_EXPORT uint32_t Sett_SetCertObj(uint64_t h, uint32_t id, LPCWSTR name, LPCWSTR data, LPCWSTR publicKeyFile, LPCWSTR intermediateFile, char16_t** err)
{
    Xml x(ToUtf8(data));
    if (!x.Root())
        return SetOut(err, "The certificate's data is not well-formed XML."), RS_UpdateObj;
    std::string chain;
    if (!ToUtf8(publicKeyFile).empty())
    {
        X509* cert = ReadCert(ToUtf8(publicKeyFile), chain);
        std::string keyText = x.Get("CertPrivateKey");
        BIO* bio = BIO_new_mem_buf(keyText.data(), (int)keyText.size());
        EVP_PKEY* key = PEM_read_bio_PrivateKey(bio, nullptr, nullptr, nullptr);
        BIO_free(bio);
        bool ok = cert && key && X509_check_private_key(cert, key);
        if (ok)
            Describe(x, cert, chain), x.Set("CertType", std::to_string(Imported));
        X509_free(cert);
        EVP_PKEY_free(key);
        if (!ok)
            return SetOut(err, "The certificate file is unreadable or does not match the request's key."), RS_UpdateObj;
    }
    if (!ToUtf8(intermediateFile).empty())
    {
        std::string rest;
        X509* first = ReadCert(ToUtf8(intermediateFile), rest);
        if (!first)
            return SetOut(err, "The intermediate certificate file is unreadable."), RS_UpdateObj;
        x.Set("CertIntermediate", CertPem(first) + rest);
        X509_free(first);
    }
    return Sett_SetListObj(h, TableCertificate, id, 0, name, 0, ToUtf16(x.Dump()).c_str(), err);
}

RS_EXPORT uint32_t Sett_RemoveCertObj(uint64_t h, uint32_t id, char16_t** err)
{
    return Sett_RemoveListObj(h, TableCertificate, nullptr, id, 0, nullptr, nullptr, nullptr, err);
}

// Two objects of a table trade places in its order (the node OrderNode names).
RS_EXPORT uint32_t Sett_ReorderObjectsPriority(uint64_t h, uint32_t selectedId, uint32_t affectedId, uint32_t table, uint32_t siteId, BOOL increment,
                                               char16_t** err)
{
    std::string docs[2];
    uint32_t ids[2] = {selectedId, affectedId};
    for (int i = 0; i < 2; ++i)
    {
        char16_t *data = nullptr, *admin = nullptr;
        uint32_t site = 0;
        uint32_t rc = Sett_GetListObjByID(h, table, ids[i], 0, 0, 0, &data, &admin, &site, err);
        docs[i] = Take(data);
        free(admin);
        if (rc)
            return rc;
        if (docs[i].empty())
            return SetOut(err, "Object " + std::to_string(ids[i]) + " does not exist."), RS_UpdateObj;
    }
    Xml a(docs[0]), b(docs[1]);
    const char* node = OrderNode(table);
    if (!node)
        return SetOut(err, "The objects of table " + std::to_string(table) + " have no order."), RS_UpdateObj;
    std::string priority = a.Get(node);
    a.Set(node, b.Get(node));
    b.Set(node, priority);
    uint32_t rc = Sett_SetListObj(h, table, selectedId, siteId, nullptr, 0, ToUtf16(a.Dump()).c_str(), err);
    return rc ? rc : Sett_SetListObj(h, table, affectedId, siteId, nullptr, 0, ToUtf16(b.Dump()).c_str(), err);
}

// The performance monitor's dashboard, where the farm's reporting settings (table 29) place it, in the theme asked for.
RS_EXPORT uint32_t Sett_GetPerformanceMonitorURL(uint64_t h, BOOL lightTheme, char16_t** url, char16_t** err)
{
    UnicodeBuffer data = {}, error = {};
    uint32_t rc = Sett_GetGenTable(h, 29, 0, 0, &data, &error);
    Xml settings(Take(data.data));
    std::string msg = Take(error.data);
    if (rc)
        return SetOut(err, msg), rc;
    xmlNodePtr perf = settings.Child("Performance");
    auto get = [&](const char* name) { return perf ? settings.Get(name, perf) : std::string(); };
    if (get("PerfDashEnabled") != "1" || get("PerfDashServer").empty())
        return SetOut(err, "The performance monitor is not enabled: its server is not set in the reporting settings."), RS_GetTableData;
    SetOut(url, "http://" + get("PerfDashServer") + ":" + get("PerfDashPort") + "/?theme=" + (lightTheme ? "light" : "dark"));
    return RS_OK;
}
