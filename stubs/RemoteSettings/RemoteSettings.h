// Stand-in for RemoteSettings.dll, the RAS farm's native API (header shared by the stand-in's files).
// ABI as the engine's P/Invokes use it: strings are UTF-16 (char16_t), allocated here and freed by
// Sett_FreeMem; BOOL is 4 bytes; 0 is success for uint results; a UnicodeBuffer parameter is a
// pointer to { char16_t* data; uint32_t length; } that the library fills.
#pragma once

#include <cstdint>
#include <string>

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
std::string AccountSid(const std::string& account); // the SID of an account of the farm's directory (Area10.cpp)
