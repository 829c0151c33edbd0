/*
 * Build channel: Release is 0, Beta is 1 and Alpha is 2.
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum BuildType : uint
    {
        Release,
        Beta,
        Alpha
    }
}
