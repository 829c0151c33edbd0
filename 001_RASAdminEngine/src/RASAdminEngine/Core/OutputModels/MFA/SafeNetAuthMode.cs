/*
 * SafeNet authentication modes 0-2, laid out like DeepnetAuthMode.
 */
namespace RASAdminEngine.Core.OutputModels.MFA {
    public enum SafeNetAuthMode : uint {
        MandatoryForAllUsers = 0,
        CreateTokenForDomainAuthenticatedUsers = 1,
        UsersWithSafeNetAcc = 2
    }
}
