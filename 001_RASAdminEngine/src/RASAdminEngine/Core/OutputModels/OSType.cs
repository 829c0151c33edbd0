/*
 * Operating system type: Unknown (0), Windows (1) or Linux (2).
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum OSType : uint
    {
        Unknown,
        Windows,
        Linux,
    };
}
