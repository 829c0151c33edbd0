/*
 * Routing target kind by fixed code: Gateway is 3, HALB is 51 and Custom is 83.
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum RoutingType : uint
    {
        Gateway = 3,
        HALB = 51,
        Custom = 83
    }
}
