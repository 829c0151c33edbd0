/*
 * Client detection mode: automatic (0) or manual (1).
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum DetectClientMode : uint
    {
        Automatic = 0,
        Manual = 1,
    }
}
