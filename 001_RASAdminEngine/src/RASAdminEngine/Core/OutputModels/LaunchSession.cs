/*
 * Session launch choice, with the same numbers as LaunchMethod: client with web fallback is 0,
 * client is 1 and web client is 2.
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum LaunchSession : uint
    {
        Launch_Applications_with_Elratix_Client_Fallback_to_WebClient = 0,
        Launch_Applications_with_Elratix_Client                       = 1,
        Launch_Applications_with_WebClient                              = 2,
    }
}
