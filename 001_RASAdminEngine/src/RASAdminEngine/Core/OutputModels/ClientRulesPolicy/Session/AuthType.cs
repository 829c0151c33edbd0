/*
 * Authentication method codes 0-4; zero, the enum default, is Credentials.
 */
namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy.Session {
    public enum AuthType : uint {
        Credentials = 0,
        SingleSignOn = 1,
        SmartCard = 2,
        Web = 3,
        WebCredentials = 4,
    }
}
