/*
 * VDI naming rule: by username (0) or by IP address (1).
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum VDINameRule : uint
    {
        Username,
        IPAddress,
    };
}
