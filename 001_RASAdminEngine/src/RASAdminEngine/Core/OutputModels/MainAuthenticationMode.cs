/*
 * Primary authentication mode; None is 0 and the others are 1–4.
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum MainAuthenticationMode : uint
    {
        None = 0,
        Credentials = 1,
        SCard = 2,
        SAML = 3,
        WebCredentials = 4,
	};
}
