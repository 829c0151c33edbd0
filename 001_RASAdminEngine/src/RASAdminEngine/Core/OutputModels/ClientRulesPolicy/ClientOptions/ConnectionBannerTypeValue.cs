/*
 * How the connection banner is shown; None comes last, at 2.
 */
namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy.ClientOptions
{
    public enum ConnectionBannerType : uint
    {
        SplashWindow,
        TaskBarToastWindow,
        None
    };
}
