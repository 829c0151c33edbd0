/*
 * Overlay icon choice: none (0), two built-in kinds, or custom (3).
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum OverlayIconType : uint
    {
        None = 0x00000000,
        ElratixRemoteApplication = 0x00000001,
        MicrosoftRemoteApp = 0x00000002,
        Custom = 0x00000003,
    }
}
