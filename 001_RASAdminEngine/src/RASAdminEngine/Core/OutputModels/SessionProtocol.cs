/*
 * Session protocol codes: Console is 0, RDP is 2, RDP over UDP is 10 and RDP over TCP is 11.
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum SessionProtocol: uint
    {
        Console = 0,
        RDP = 2,
        RDP_UDP = 10,
        RDP_TCP = 11
    };
}
