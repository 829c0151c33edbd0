/*
 * Deepnet authentication modes 0-2; zero is MandatoryForAllUsers.
 */
namespace RASAdminEngine.Core.OutputModels.MFA {
    public enum DeepnetAuthMode : uint {
        MandatoryForAllUsers = 0,
        CreateTokenForDomainAuthenticatedUsers = 1,
        UsersWithDeepnetAcc = 2
    }
}
