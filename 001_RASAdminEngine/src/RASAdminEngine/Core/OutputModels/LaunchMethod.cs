/*
 * How published items launch: client and web client, client only, or web client only.
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum LaunchMethod : uint
    {
        ElratixClientAndWebClient = 0,
        ElratixClient             = 1,
        WebClient                   = 2,
    };
}
