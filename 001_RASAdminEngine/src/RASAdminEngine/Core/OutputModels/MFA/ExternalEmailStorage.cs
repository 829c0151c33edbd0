/*
 * Email storage source codes 0-2, with RASDatabase as zero.
 */
namespace RASAdminEngine.Core.OutputModels.MFA {
    public enum ExternalEmailStorage : uint {
        RASDatabase = 0,
        ADMail = 1,
        ADCustom = 2
    };
}
