/*
 * Kinds of hop along a connection route, from Unknown (0) to AVDGateway (7).
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum RouteFlowHopType : uint
    {
        Unknown = 0,
        HALBInst = 1,
        Gateway = 2,
        ForwardingGateway = 3,
        HALBDevice = 4,
        WebClient = 5,
        Other = 6,
        AVDGateway = 7
    }
}
