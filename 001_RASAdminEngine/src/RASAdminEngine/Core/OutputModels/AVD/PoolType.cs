/*
 * AVD host pool kind: Pooled is 0 and Personal is 1.
 */
namespace RASAdminEngine.Core.OutputModels.AVD
{
    public enum PoolType : uint
    {
        Pooled,
        Personal,
    }
}
