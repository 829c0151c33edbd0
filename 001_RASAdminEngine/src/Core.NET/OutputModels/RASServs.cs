namespace RASAdminEngine.Core.OutputModels {
    public enum DeepnetType : uint {
        DualShield = 0,
        Deepnet = 1
    }

    public enum AuthenticationType : uint {
        UsernamePassword = 0,
        SmartCard = 1,
        UsernamePasswordOrSmartCard = 2
    }


}

namespace RASAdminEngine.Core {

    public enum SafeNetAuthMode : uint
    {
        MandatoryForAllUsers = 0,
        CreateTokenForDomainAuthenticatedUsers = 1,
        UsersWithSafeNetAcc = 2
    }

    public enum DeepnetAuthMode : uint
    {
        MandatoryForAllUsers = 0,
        CreateTokenForDomainAuthenticatedUsers = 1,
        UsersWithDeepnetAcc = 2
    }
}
