/*
 * User profile disk mode; 0 leaves the current setting unchanged.
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum UPDMode : uint
    {
        DoNotChange = 0,
        Enabled = 1,
        Disabled = 2,
    }
}
