/*
 * Load balancing method: resource based (0) or round robin (1).
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum LBMethod : uint
    {
        ResourceBased = 0,
        RoundRobin = 1,
    }
}
