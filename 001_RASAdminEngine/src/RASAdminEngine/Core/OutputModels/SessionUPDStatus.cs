/*
 * User profile disk state of a session; Enabled is 0.
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum SessionUPDStatus : uint
    {
        Enabled = 0,
        Disabled = 1,
        NotSupported = 2
    };
}
