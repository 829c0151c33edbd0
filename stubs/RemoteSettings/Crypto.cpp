// Stand-in for RemoteSettings.dll, the RAS farm's native API: its password and certificate functions,
// done for real with OpenSSL. Passwords are encrypted with AES-256-GCM under the farm's key, a random
// key made on first use and kept in the file named by RAS_FARM_KEYFILE (default ~/.config/RemoteSettings/farm.key),
// so what one program encrypts another on the same machine decrypts.
#include "RemoteSettings.h"

#include <openssl/evp.h>
#include <openssl/hmac.h>
#include <openssl/pem.h>
#include <openssl/pkcs12.h>
#include <openssl/rand.h>
#include <openssl/x509v3.h>

#include <sys/stat.h>

#include <cstdlib>
#include <cstring>
#include <fstream>
#include <mutex>
#include <vector>

static std::vector<unsigned char> FarmKey()
{
    static std::mutex m;
    static std::vector<unsigned char> key;
    std::lock_guard<std::mutex> guard(m);
    if (!key.empty())
        return key;
    std::string path;
    if (const char* f = getenv("RAS_FARM_KEYFILE"); f && *f)
        path = f;
    else
    {
        std::string dir = std::string(getenv("HOME") ? getenv("HOME") : ".") + "/.config";
        mkdir(dir.c_str(), 0700);
        dir += "/RemoteSettings";
        mkdir(dir.c_str(), 0700);
        path = dir + "/farm.key";
    }
    key.resize(32);
    std::ifstream in(path, std::ios::binary);
    if (!(in && in.read((char*)key.data(), 32)))
    {
        RAND_bytes(key.data(), 32);
        std::ofstream out(path, std::ios::binary | std::ios::trunc);
        out.write((const char*)key.data(), 32);
        chmod(path.c_str(), 0600);
    }
    return key;
}

std::string Base64(const unsigned char* p, size_t n)
{
    std::string out(4 * ((n + 2) / 3) + 1, '\0');
    int len = EVP_EncodeBlock((unsigned char*)out.data(), p, (int)n);
    out.resize(len);
    return out;
}

static bool Unbase64(const std::string& s, std::vector<unsigned char>& out)
{
    if (s.empty() || s.size() % 4)
        return false;
    out.resize(s.size() / 4 * 3);
    int len = EVP_DecodeBlock(out.data(), (const unsigned char*)s.data(), (int)s.size());
    if (len < 0)
        return false;
    size_t pad = (s[s.size() - 1] == '=') + (s[s.size() - 2] == '=');
    out.resize(len - pad);
    return true;
}

// base64( 12-byte nonce | ciphertext | 16-byte tag )
static bool Encrypt(const std::string& plain, std::string& out)
{
    std::vector<unsigned char> key = FarmKey(), buf(12 + plain.size() + 16);
    RAND_bytes(buf.data(), 12);
    EVP_CIPHER_CTX* ctx = EVP_CIPHER_CTX_new();
    int len = 0, fin = 0;
    bool ok = EVP_EncryptInit_ex(ctx, EVP_aes_256_gcm(), nullptr, key.data(), buf.data()) &&
              EVP_EncryptUpdate(ctx, buf.data() + 12, &len, (const unsigned char*)plain.data(), (int)plain.size()) &&
              EVP_EncryptFinal_ex(ctx, buf.data() + 12 + len, &fin) &&
              EVP_CIPHER_CTX_ctrl(ctx, EVP_CTRL_GCM_GET_TAG, 16, buf.data() + 12 + plain.size());
    EVP_CIPHER_CTX_free(ctx);
    if (ok)
        out = Base64(buf.data(), buf.size());
    return ok;
}

static bool Decrypt(const std::string& text, std::string& out)
{
    std::vector<unsigned char> key = FarmKey(), buf;
    if (!Unbase64(text, buf) || buf.size() < 28)
        return false;
    size_t n = buf.size() - 28;
    std::string plain(n, '\0');
    EVP_CIPHER_CTX* ctx = EVP_CIPHER_CTX_new();
    int len = 0, fin = 0;
    bool ok = EVP_DecryptInit_ex(ctx, EVP_aes_256_gcm(), nullptr, key.data(), buf.data()) &&
              EVP_DecryptUpdate(ctx, (unsigned char*)plain.data(), &len, buf.data() + 12, (int)n) &&
              EVP_CIPHER_CTX_ctrl(ctx, EVP_CTRL_GCM_SET_TAG, 16, buf.data() + 12 + n) &&
              EVP_DecryptFinal_ex(ctx, (unsigned char*)plain.data() + len, &fin) > 0;
    EVP_CIPHER_CTX_free(ctx);
    if (ok)
        out = plain;
    return ok;
}

RS_EXPORT BOOL Sett_Enc(LPCWSTR dec, char16_t** enc, uint32_t* length, BOOL clientEncrypt, BOOL tenantKey)
{
    std::string out;
    if (!dec || !Encrypt(ToUtf8(dec), out))
        return 0;
    SetOut(enc, out);
    if (length) *length = (uint32_t)out.size();
    return 1;
}

RS_EXPORT BOOL Sett_Dec(LPCWSTR enc, char16_t** dec, BOOL tenantKey)
{
    std::string out;
    if (!enc || !Decrypt(ToUtf8(enc), out))
        return 0;
    SetOut(dec, out);
    return 1;
}

RS_EXPORT BOOL Sett_EncTemplatePass(LPCWSTR dec, char16_t** enc, uint32_t* length) { return Sett_Enc(dec, enc, length, 0, 0); }
RS_EXPORT BOOL Sett_DecTemplatePass(LPCWSTR enc, BOOL unicode, char16_t** dec) { return Sett_Dec(enc, dec, 0); }

// A keyed one-way hash of a value, as the farm stores passwords it never needs back.
RS_EXPORT BOOL Sett_HashEnc(LPCWSTR clear, uint32_t tableId, char16_t** enc)
{
    std::vector<unsigned char> key = FarmKey();
    std::string msg = std::to_string(tableId) + ":" + ToUtf8(clear);
    unsigned char md[EVP_MAX_MD_SIZE];
    unsigned int mdLen = 0;
    if (!clear || !HMAC(EVP_sha256(), key.data(), (int)key.size(), (const unsigned char*)msg.data(), msg.size(), md, &mdLen))
        return 0;
    SetOut(enc, Base64(md, mdLen));
    return 1;
}

// ---------------------------------------------------------------- certificates

std::string BioText(BIO* bio)
{
    char* p = nullptr;
    long n = BIO_get_mem_data(bio, &p);
    return std::string(p, n);
}

bool CertMatchesKey(X509* cert, EVP_PKEY* key, char16_t** err)
{
    bool ok = cert && key && X509_check_private_key(cert, key);
    if (!ok)
        SetOut(err, "The certificate and private key files are missing, unreadable or do not match.");
    return ok;
}

X509* SelfSignedCert(EVP_PKEY* key, X509_NAME* subject, long notBefore, long notAfter, const std::vector<std::pair<std::string, std::string>>& extensions)
{
    X509* cert = key ? X509_new() : nullptr;
    if (!cert)
        return nullptr;
    unsigned char serial[16]; // random and positive, as version 3
    RAND_bytes(serial, sizeof serial);
    serial[0] &= 0x7F;
    BIGNUM* bn = BN_bin2bn(serial, sizeof serial, nullptr);
    BN_to_ASN1_INTEGER(bn, X509_get_serialNumber(cert));
    BN_free(bn);
    X509_set_version(cert, 2);
    X509_gmtime_adj(X509_getm_notBefore(cert), notBefore);
    X509_gmtime_adj(X509_getm_notAfter(cert), notAfter);
    X509_set_pubkey(cert, key);
    X509_set_subject_name(cert, subject);
    X509_set_issuer_name(cert, subject);
    X509V3_CTX ctx;
    X509V3_set_ctx_nodb(&ctx);
    X509V3_set_ctx(&ctx, cert, cert, nullptr, nullptr, 0);
    bool ok = true;
    for (auto& e : extensions)
        if (!e.second.empty())
        {
            X509_EXTENSION* ext = X509V3_EXT_conf(nullptr, &ctx, e.first.c_str(), e.second.c_str());
            ok = ok && ext && X509_add_ext(cert, ext, -1);
            X509_EXTENSION_free(ext);
        }
    if (ok && X509_sign(cert, key, EVP_sha256()))
        return cert;
    X509_free(cert);
    return nullptr;
}

RS_EXPORT BOOL Sett_CreateSelfSignedCertificatePfx(LPCWSTR pfxFile, LPCWSTR hostName, LPCWSTR password)
{
    std::string host = ToUtf8(hostName), pwd = ToUtf8(password);
    EVP_PKEY* pkey = EVP_RSA_gen(2048);
    X509_NAME* name = X509_NAME_new();
    X509_NAME_add_entry_by_txt(name, "CN", MBSTRING_UTF8, (const unsigned char*)host.c_str(), -1, -1, 0);
    X509* cert = SelfSignedCert(pkey, name, -3600, 60L * 60 * 24 * 365 * 2,
                                {{"subjectAltName", "DNS:" + host + ",DNS:localhost,IP:127.0.0.1"}, {"basicConstraints", "critical,CA:FALSE"},
                                 {"keyUsage", "critical,digitalSignature,keyEncipherment"}, {"extendedKeyUsage", "serverAuth"}});
    X509_NAME_free(name);
    bool ok = cert != nullptr;
    PKCS12* p12 = ok ? PKCS12_create(pwd.c_str(), host.c_str(), pkey, cert, nullptr, 0, 0, 0, 0, 0) : nullptr;
    FILE* f = p12 ? fopen(ToUtf8(pfxFile).c_str(), "wb") : nullptr;
    ok = f && i2d_PKCS12_fp(f, p12);
    if (f) fclose(f);
    PKCS12_free(p12);
    X509_free(cert);
    EVP_PKEY_free(pkey);
    return ok;
}

static bool ReadPfx(LPCWSTR pfxFile, LPCWSTR password, EVP_PKEY** pkey, X509** cert)
{
    FILE* f = fopen(ToUtf8(pfxFile).c_str(), "rb");
    if (!f)
        return false;
    PKCS12* p12 = d2i_PKCS12_fp(f, nullptr);
    fclose(f);
    bool ok = p12 && PKCS12_parse(p12, ToUtf8(password).c_str(), pkey, cert, nullptr);
    PKCS12_free(p12);
    return ok;
}

RS_EXPORT BOOL Sett_ReadPfxAsPem(LPCWSTR pfxFile, LPCWSTR password, UnicodeBuffer* key, UnicodeBuffer* cert)
{
    EVP_PKEY* pkey = nullptr;
    X509* x509 = nullptr;
    bool ok = ReadPfx(pfxFile, password, &pkey, &x509);
    BIO* kb = BIO_new(BIO_s_mem());
    BIO* cb = BIO_new(BIO_s_mem());
    ok = ok && pkey && x509 && PEM_write_bio_PrivateKey(kb, pkey, nullptr, nullptr, 0, nullptr, nullptr) && PEM_write_bio_X509(cb, x509);
    SetBuf(key, ok ? BioText(kb) : "");
    SetBuf(cert, ok ? BioText(cb) : "");
    BIO_free(kb);
    BIO_free(cb);
    X509_free(x509);
    EVP_PKEY_free(pkey);
    return ok;
}

RS_EXPORT BOOL Sett_ConvertPfxToPem(uint64_t h, LPCWSTR pfxFile, LPCWSTR password, LPCWSTR pemFile, BOOL* containsKey, BOOL* containsCert, char16_t** err)
{
    EVP_PKEY* pkey = nullptr;
    X509* x509 = nullptr;
    if (!ReadPfx(pfxFile, password, &pkey, &x509))
        return SetOut(err, "Cannot read the PFX file (wrong password or not a PFX file)."), 0;
    FILE* f = fopen(ToUtf8(pemFile).c_str(), "wb");
    bool ok = f && (!pkey || PEM_write_PrivateKey(f, pkey, nullptr, nullptr, 0, nullptr, nullptr)) && (!x509 || PEM_write_X509(f, x509));
    if (f) fclose(f);
    if (containsKey) *containsKey = pkey != nullptr;
    if (containsCert) *containsCert = x509 != nullptr;
    X509_free(x509);
    EVP_PKEY_free(pkey);
    if (!ok)
        SetOut(err, "Cannot write the PEM file.");
    return ok;
}

RS_EXPORT BOOL Sett_ValidSSLFiles(uint64_t h, LPCWSTR certificateFile, LPCWSTR privateKeyFile, char16_t** err)
{
    FILE* cf = fopen(ToUtf8(certificateFile).c_str(), "r");
    FILE* kf = fopen(ToUtf8(privateKeyFile).c_str(), "r");
    X509* cert = cf ? PEM_read_X509(cf, nullptr, nullptr, nullptr) : nullptr;
    EVP_PKEY* key = kf ? PEM_read_PrivateKey(kf, nullptr, nullptr, nullptr) : nullptr;
    bool ok = CertMatchesKey(cert, key, err);
    if (cf) fclose(cf);
    if (kf) fclose(kf);
    X509_free(cert);
    EVP_PKEY_free(key);
    return ok;
}
