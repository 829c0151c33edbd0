/*
 * Encoding codes 0-3; 2 and 3 are the UTF8 forms of 0 and 1.
 */
namespace RASAdminEngine.Core.OutputModels.MFA {
    public enum PasswordEncoding : uint {
        PAP = 0,
        CHAP = 1,
        PAP_UTF8 = 2,
        CHAP_UTF8 = 3
    }
}
